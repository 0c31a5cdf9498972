/*
 * Maps IlacAlerji to ILAC_ALERJI and names each column. It caps the description and barcode
 * lengths, keys rows on a sequence-backed SIRA_NO, and adds three non-unique indexes on date,
 * barcode and KimlikNo.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    class IlacAlerjiMap : IEntityTypeConfiguration<IlacAlerji>
    {
        public void Configure(EntityTypeBuilder<IlacAlerji> builder)
        {
           builder.Property(p => p.Aciklama)
                .HasColumnName("ACIKLAMA")
                .HasMaxLength(250);

            // BarkodNo is limited to 15 characters and is indexed below as ILAC_ALERJI_IDX2 for
            // lookups by barcode.
            builder.Property(p => p.BarkodNo)
                .HasColumnName("BARKOD_NO")
                .HasMaxLength(15);

            builder.Property(p => p.Belirtiler)
                .HasColumnName("BELIRTILER");

            builder.Property(p => p.Doktor)
                .HasColumnName("DOKTOR");

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.KimlikNo)
                .HasColumnName("KIMLIK_NO");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            // Id goes to SIRA_NO, is non-nullable, and is linked by name to the ILAC_ALERJI_ID
            // sequence through the project's HasSequence extension.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ILAC_ALERJI_ID");

            builder.HasKey(p => p.Id).HasName("PK_ILAC_ALERJI");

            builder.HasIndex(p => p.IslemTarihi).HasName("ILAC_ALERJI_IDX1");

            builder.HasIndex(p => p.BarkodNo).HasName("ILAC_ALERJI_IDX2");

            builder.HasIndex(p => p.KimlikNo).HasName("ILAC_ALERJI_IDX3");

            builder.ToTable("ILAC_ALERJI");
        }
    }
}
