/*
 * Maps FallRiskScale onto table DUSME_RISK_OLCEGI. Every column name is written out as a literal,
 * and the class sets a sequence-backed key and a single index on OnkayitId.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class FallRiskScaleMap : IEntityTypeConfiguration<FallRiskScale>
{
    public void Configure(EntityTypeBuilder<FallRiskScale> builder)
    {                       

        // Id maps to SIRA_NO, is NOT NULL, and is tied to the DUSME_RISK_OLCEGI_SIRANO sequence
        // through the imported extension.
        builder
            .Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence("DUSME_RISK_OLCEGI_SIRANO");

        builder
          .Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI");

        builder
            .Property(p => p.OnkayitId)
            .HasColumnName("ONKAYIT_SIRANO")
            .IsRequired();
      
     
        builder.Property(p => p.DegerlendirmeTuru).HasColumnName("DEGERLENDIRME_TURU");

        builder
            .Property(p => p.Degerlendiren).HasColumnName("DEGERLENDIREN");

        builder
            .Property(p => p.OlcekTuru).HasColumnName("OLCEK_TURU");

      
        builder
            .Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");

        builder
            .Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");

        builder
          .Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");

        builder
            .Property(p => p.Uyarilar).HasColumnName("UYARILAR");

        // Aciklama is capped at 150 characters and YatPol at one. The other text-like columns here
        // have no length set in this mapping.
        builder
            .Property(p => p.Aciklama).HasColumnName("ACIKLAMA")
            .HasMaxLength(150);

        builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");

        builder
          .Property(p => p.YatPol).HasColumnName("YAT_POL")
          .HasMaxLength(1);


        // The key constraint is named PK_DUSME_RISK_OLCEGI. The OnkayitId index is not unique, so
        // one OnkayitId may appear on several rows.
        builder
            .HasKey(p => p.Id)
            .HasName($"PK_DUSME_RISK_OLCEGI");
        //indexes
        builder
            .HasIndex(p => p.OnkayitId)
            .HasDatabaseName("DUSME_RISK_OLCEGI_ONK");

        builder.ToTable("DUSME_RISK_OLCEGI");

    }
}
