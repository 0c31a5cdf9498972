/*
 * Maps MachineLogs to MACHINE_LOGS, with Id as key PK_MACHINE_LOGS from the MACHINE_LOGS_ID
 * sequence and a required EKLENEN_ZAMAN.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class MachineLogsMap : IEntityTypeConfiguration<MachineLogs>
{
    public void Configure(EntityTypeBuilder<MachineLogs> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("MACHINE_LOGS_ID");
        // Not marked required and nullable on the entity; no relationship to CONNECTED_DEVICE is
        // configured.
        builder.Property(p => p.ConnectedDeviceId).HasColumnName("CONNECTED_DEVICE_ID");
        builder.Property(p => p.EklenenZaman).HasColumnName("EKLENEN_ZAMAN").IsRequired();
        builder.Property(p => p.Deleted).HasColumnName("DELETED");
        builder.HasKey(p => p.Id).HasName("PK_MACHINE_LOGS");
        builder.ToTable("MACHINE_LOGS");
    }
}
