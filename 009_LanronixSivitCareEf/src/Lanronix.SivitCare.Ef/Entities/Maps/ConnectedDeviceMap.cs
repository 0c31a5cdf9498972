/*
 * Maps ConnectedDevice to CONNECTED_DEVICE, with Id as key PK_CONNECTED_DEVICE and the
 * CONNECTED_DEVICE_ID sequence. OnkayitId and EklenenZaman are marked required.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class ConnectedDeviceMap : IEntityTypeConfiguration<ConnectedDevice>
{
    public void Configure(EntityTypeBuilder<ConnectedDevice> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("CONNECTED_DEVICE_ID");
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_ID").IsRequired();
        // ProtocolNo is not marked required, so its nullability follows the property's CLR type.
        builder.Property(p => p.ProtocolNo).HasColumnName("PROTOCOL_NO");
        builder.Property(p => p.EklenenZaman).HasColumnName("EKLENEN_ZAMAN").IsRequired();
        builder.Property(p => p.Deleted).HasColumnName("DELETED");
        builder.HasKey(p => p.Id).HasName("PK_CONNECTED_DEVICE");
        // MachineLogs.ConnectedDeviceId is a plain column; no relationship to this table is
        // configured here.
        builder.ToTable("CONNECTED_DEVICE");
    }
}
