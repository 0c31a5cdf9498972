/*
 * Maps DytYatanDiyetTakip to DYT_YATAN_DIYET_TAKIP, with a sequence-backed key and two named
 * indexes.
 */
using Microsoft.EntityFrameworkCore;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

class DytYatanDiyetTakipMap : IEntityTypeConfiguration<DytYatanDiyetTakip>
{
    public void Configure(EntityTypeBuilder<DytYatanDiyetTakip> builder)
    {
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("YATANDIYETTAKIP_SIRANO");
        builder.Property(p => p.BitisTarihi).HasColumnName("BITIS_TARIHI");
        builder.Property(p => p.DiyetNo).HasColumnName("DIYET_NO");
        builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
        // These are two separate single-column indexes rather than one composite index, so a
        // filter on BitisTarihi alone or on OnkayitId alone each has its own index.
        builder.HasIndex(p => p.BitisTarihi).HasName("INX_DIYETTAKIPBITISTARIHI");
        builder.HasIndex(p => p.OnkayitId).HasName("INX_DIYETTAKIPONKAYITSIRANO");
        builder.HasKey(p => p.Id).HasName("PK_DYTYATANDIYETTAKIP");
        builder.ToTable("DYT_YATAN_DIYET_TAKIP");
    }
}
