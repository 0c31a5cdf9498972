/*
 * Maps KullaniciUyelik to KULLANICI_UYELIK, one row for each user code and group code, plus
 * BitisZamani.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class KullaniciUyelikMap : IEntityTypeConfiguration<KullaniciUyelik>
{
    public void Configure(EntityTypeBuilder<KullaniciUyelik> builder)
    {
        builder.Property(p => p.Id).HasColumnName("KULLANICI_KODU").IsRequired();
        builder.Property(p => p.BitisZamani).HasColumnName("BITIS_ZAMANI");
        builder.Property(p => p.GrupKodu).HasColumnName("GRUP_KODU").IsRequired();
        // With this composite key, one KULLANICI_KODU can appear with many GRUP_KODU values, but
        // the same pair cannot be stored twice.
        builder.HasKey(p => new { p.Id, p.GrupKodu }).HasName("PK_KULLANICI_UYELIK");

        builder.ToTable("KULLANICI_UYELIK");
    }
}
