/*
 * Maps KullaniciUyelik onto KULLANICI_UYELIK, a table keyed by the pair KULLANICI_KODU and
 * GRUP_KODU with an optional BITIS_ZAMANI column.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class KullaniciUyelikMap : IEntityTypeConfiguration<KullaniciUyelik>
    {
        public void Configure(EntityTypeBuilder<KullaniciUyelik> builder)
        {
            builder.Property(p => p.KullaniciKodu)
                .HasColumnName("KULLANICI_KODU")
                .IsRequired();

            builder.Property(p => p.GrupKodu)
                .HasColumnName("GRUP_KODU")
                .IsRequired();

            builder.Property(p => p.BitisZamani)
                .HasColumnName("BITIS_ZAMANI");

            // The composite key makes each KullaniciKodu and GrupKodu pair unique while either
            // value may repeat on its own, and EF Core generates no values for composite keys by
            // default, so both parts must be set before saving.
            builder.HasKey(p => new { p.KullaniciKodu, p.GrupKodu })
                .HasName("PK_KULLANICI_UYELIK");

            builder.ToTable("KULLANICI_UYELIK");
        }
    }
}
