/*
 * Maps Ybyatis to YBYATIS, with Id as key PK_YBYATIS from the YBYATIS_ID sequence and required
 * KimlikNo.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class YbyatisMap : IEntityTypeConfiguration<Ybyatis>
{
    public void Configure(EntityTypeBuilder<Ybyatis> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("YBYATIS_ID");
        builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO").IsRequired();
        // Sort value and exit date are not marked required here.
        builder.Property(p => p.Siralamadegeri).HasColumnName("SIRALAMADEGERI");
        builder.Property(p => p.CikisTarihi).HasColumnName("CIKIS_TARIHI");
        builder.HasKey(p => p.Id).HasName("PK_YBYATIS");
        builder.ToTable("YBYATIS");
    }
}
