/*
 * Maps BesinAlerji onto BESIN_ALERJI; with no HasKey call, EF's convention makes the property
 * named Id the key and generates the constraint name itself.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class BesinAlerjiMap : IEntityTypeConfiguration<BesinAlerji>
    {
        public void Configure(EntityTypeBuilder<BesinAlerji> builder)
        {
            // Id is stored in SIRA_NO, made NOT NULL and filled through HasSequence with
            // BESIN_ALERJI_ID.
            builder.Property(p => p.Id)
               .HasColumnName("SIRA_NO")
               .IsRequired()
               .HasSequence<int>("BESIN_ALERJI_ID");

            builder.Property(p => p.KimlikNo).
                HasColumnName("KIMLIK_NO");

            builder.Property(p => p.BesinTuru).
                HasColumnName("BESIN_TURU");

            builder.Property(p => p.BesinId).
                HasColumnName("BESIN_ID");

            // The property is spelled DoktroKodu while its column is DOKTOR_KODU; the explicit
            // column name keeps the two linked.
            builder.Property(p => p.DoktroKodu).
                HasColumnName("DOKTOR_KODU");

            builder.Property(p => p.IslemYapan).
                HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.OturumKodu).
                HasColumnName("OTURUM_KODU");

            builder.Property(p => p.IslemTarihi).
                HasColumnName("ISLEM_TARIHI");

            // ToTable comes last, but the builder is order-independent, so every mapping above
            // still applies to BESIN_ALERJI.
            builder.ToTable("BESIN_ALERJI");
        }
    }
}
