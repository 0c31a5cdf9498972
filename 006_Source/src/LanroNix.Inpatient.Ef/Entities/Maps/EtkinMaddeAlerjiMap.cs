/*
 * Maps EtkinMaddeAlerji to ETKIN_MADDE_ALERJI and caps the length of the description, substance
 * name and substance code columns. Rows are keyed on a sequence-backed SIRA_NO, and four named
 * single-column indexes cover date, name, KimlikNo and code.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    class EtkinMaddeAlerjiMap : IEntityTypeConfiguration<EtkinMaddeAlerji>
    {
        public void Configure(EntityTypeBuilder<EtkinMaddeAlerji> builder)
        {
            // HasMaxLength sets only the column size, here 250 characters. Longer strings are not
            // shortened by this map and reach the database as given.
            builder.Property(p => p.Aciklama)
                .HasColumnName("ACIKLAMA")
                .HasMaxLength(250);

            builder.Property(p => p.Belirtiler)
                .HasColumnName("BELIRTILER");

            builder.Property(p => p.Doktor)
                .HasColumnName("DOKTOR");

            builder.Property(p => p.EtkinMaddeAdi)
                .HasColumnName("ETKIN_MADDE_ADI")
                .HasMaxLength(100);

            builder.Property(p => p.EtkinMaddeKodu)
                .HasColumnName("ETKIN_MADDE_KODU")
                .HasMaxLength(15);

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.KimlikNo)
                .HasColumnName("KIMLIK_NO");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            // Id goes to SIRA_NO, is non-nullable, and is tied by name to the
            // ETKIN_MADDE_ALERJI_ID sequence through the project's HasSequence extension.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ETKIN_MADDE_ALERJI_ID");

            builder.HasKey(p => p.Id).HasName("PK_ETKIN_MADDE_ALERJI");

            // The IDX1 to IDX4 suffixes are only names. None of the four indexes is unique, so one
            // KimlikNo or substance code may appear on many rows.
            builder.HasIndex(p => p.IslemTarihi).HasName("ETKINMADDEALERJI_IDX1");

            builder.HasIndex(p => p.EtkinMaddeAdi).HasName("ETKINMADDEALERJI_IDX2");

            builder.HasIndex(p => p.KimlikNo).HasName("ETKINMADDEALERJI_IDX3");

            builder.HasIndex(p => p.EtkinMaddeKodu).HasName("ETKINMADDEALERJI_IDX4");

            builder.ToTable("ETKIN_MADDE_ALERJI");
        }
    }
}
