/*
 * Maps FallRiskScale2 onto table ITAKI_OLCEGI_V2 for EF Core. Each property gets an explicit
 * column name, and some also get a length limit or a NOT NULL rule. The class then sets the
 * primary key and two indexes. EF Core runs Configure while it builds the model, once this
 * configuration has been applied to it.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class FallRiskScale2Map : IEntityTypeConfiguration<FallRiskScale2>
{
    public void Configure(EntityTypeBuilder<FallRiskScale2> builder)
    {                       

        // Id maps to SIRA_NO, cannot be null, and is tied to the ITAKI_OLCEGI_V2_ID sequence
        // through the imported HasSequence extension.
        builder
            .Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence("ITAKI_OLCEGI_V2_ID");

        builder
            .Property(p => p.TransactionByUser).HasColumnName("ISLEM_YAPAN");

        builder
           .Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");

        builder
            .Property(p => p.TransactionDate).HasColumnName("ISLEM_TARIHI");

        builder
          .Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI");

        builder
            .Property(p => p.OnkayitId)
            .HasColumnName("ONKAYIT_SIRANO")
            .IsRequired();

        builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");

        // YatPol holds at most one character. It is also the second column of the
        // NDX_ITAKI_OLCEGI_V2_2PRT index below.
        builder
          .Property(p => p.YatPol).HasColumnName("YAT_POL")
          .HasMaxLength(1);


        builder.Property(p => p.DegerlendirmeTuru).HasColumnName("DEGERLENDIRME_TURU");

        builder
            .Property(p => p.HemsireNotu).HasColumnName("HEMSIRE_NOTU")
            .HasMaxLength(250);

        builder
            .Property(p => p.Puan).HasColumnName("PUAN");

        builder
            .Property(p => p.Yas).HasColumnName("YAS");

        builder
            .Property(p => p.BilincDurumu).HasColumnName("BILINC_DURUMU");

        builder
            .Property(p => p.DusmeHikayesi).HasColumnName("DUSME_HIKAYESI");

        // These four column names come from the property name upper-cased with invariant culture,
        // so Hastaliklar maps to HASTALIKLAR. Renaming one of these properties therefore renames
        // its column, unlike the literal names used elsewhere.
        builder
            .Property(p => p.Hastaliklar).HasColumnName(nameof(FallRiskScale2.Hastaliklar).ToUpperInvariant());

        builder
            .Property(p => p.Hareket).HasColumnName(nameof(FallRiskScale2.Hareket).ToUpperInvariant());
        builder
            .Property(p => p.Bosaltim).HasColumnName(nameof(FallRiskScale2.Bosaltim).ToUpperInvariant());
        builder
           .Property(p => p.Gorme).HasColumnName(nameof(FallRiskScale2.Gorme).ToUpperInvariant());

        builder
            .Property(p => p.Ilac).HasColumnName("ILAC");

        builder
            .Property(p => p.Ekipman).HasColumnName("EKIPMAN");

        // SIRA_NO becomes the primary key under the name PK_ITAKI_OLCEGI_V2. Neither index that
        // follows is marked unique, so several rows may share a ProtokolNo and YatPol pair or an
        // OnkayitId.
        builder
            .HasKey(p => p.Id)
            .HasName("PK_ITAKI_OLCEGI_V2");
        //indexes
        builder
            .HasIndex(p => new { p.ProtokolNo, p.YatPol })
            .HasDatabaseName("NDX_ITAKI_OLCEGI_V2_2PRT");

        builder
           .HasIndex(p => p.OnkayitId)
           .HasDatabaseName("NDX_ITAKI_OLCEGI_V2ONK");

        builder.ToTable("ITAKI_OLCEGI_V2");

    }
}
