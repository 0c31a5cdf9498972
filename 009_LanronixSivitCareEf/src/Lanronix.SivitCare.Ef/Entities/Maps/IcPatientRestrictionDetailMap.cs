/*
 * Maps IcPatientRestrictionDetail to the YB_HASTA_KISITLAMA_DETAY table, one property per column.
 * The identifier, HastaKisitlamaId, TransactionDate and TransactionByUser are required, and the
 * remaining columns take their nullability from their CLR types. Four columns are capped at one
 * character and the two note columns at 4000. No relationship or index is configured in this file.
 * Configure only names columns, sets required flags and length caps, and names the key.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Lanronix.SivitCare.Ef.Entities.Enums.Restriction;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcPatientRestrictionDetailMap : IEntityTypeConfiguration<IcPatientRestrictionDetail>
    {
        public void Configure(EntityTypeBuilder<IcPatientRestrictionDetail> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("YB_HASTA_KISITLAMA_DETAY_SEQ");

            // IsRequired makes HASTA_KISITLAMA_ID non-nullable in the model, so a detail row
            // cannot be inserted without it.
            builder.Property(p => p.HastaKisitlamaId)
                .IsRequired()
                .HasColumnName("HASTA_KISITLAMA_ID");

            builder.Property(p => p.TransactionDate)
                 .IsRequired()
                 .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.TransactionByUser)
                .IsRequired()
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.Davranis)
                .HasColumnName("DAVRANIS");

            builder.Property(p => p.Dolasim)
                .HasColumnName("DOLASIM");

            builder.Property(p => p.Beslenme)
                .HasColumnName("BESLENME");

            // Eliminasyon, Hijyen, Mobilizasyon and OksijenIhtiyaci each get a one-character cap,
            // so values written to them must fit in a single character.
            builder.Property(p => p.Eliminasyon)
                .HasMaxLength(1)
                .HasColumnName("ELIMINASYON");

            builder.Property(p => p.Hijyen)
                .HasMaxLength(1)
                .HasColumnName("HIJYEN");

            builder.Property(p => p.Mobilizasyon)
                .HasMaxLength(1)
                .HasColumnName("MOBILIZASYON");

            builder.Property(p => p.OksijenIhtiyaci)
                .HasMaxLength(1)
                .HasColumnName("OKSIJEN_IHTIYACI");

            builder.Property(p => p.Komplikasyon)
                .HasColumnName("KOMPLIKASYON");

            // The two note columns, KomplikasyonAciklama and DegerlendirmeNotu, share a
            // 4000-character cap.
            builder.Property(p => p.KomplikasyonAciklama)
                .HasMaxLength(4000)
                .HasColumnName("KOMPLIKASYON_ACIKLAMA");

            builder.Property(p => p.KisitliBolgeIsisi)
                .HasColumnName("KISITLI_BOLGE_ISISI");

            builder.Property(p => p.DegerlendirmeNotu)
                .HasMaxLength(4000)
                .HasColumnName("DEGERLENDIRME_NOTU");

            builder.Property(p => p.DegerlendirenHemsire)
                .HasColumnName("DEGERLENDIREN_HEMSIRE");

            builder.Property(p => p.FizikselKontrol)
                .HasColumnName("FIZIKSEL_KONTROL");

            builder.Property(p => p.PsikolojikKontrol)
                .HasColumnName("PSIKOLOJIK_KONTROL");

            builder.Property(p => p.Ekipman)
                .HasColumnName("EKIPMAN");

            builder.Property(p => p.BagliBolgeninKontrolu)
                .HasColumnName("BAGLI_BOLGENIN_KONTROLU");

            builder.Property(p => p.RamseySedasyon)
                .HasColumnName("RAMSEY_SEDASYON");

            builder.Property(p => p.TakipSuresi)
                .HasColumnName("TAKIP_SURESI");

            // The key constraint name is set explicitly, so it is kept as given instead of the
            // PK_-prefixed default EF Core would derive from the table.
            builder.HasKey(p => p.Id).HasName("SYS_C00695461");
            builder.ToTable("YB_HASTA_KISITLAMA_DETAY");

        }
    }
}
