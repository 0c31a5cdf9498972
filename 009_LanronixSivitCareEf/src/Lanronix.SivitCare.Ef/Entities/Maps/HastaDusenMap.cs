/*
 * Maps the HastaDusen entity onto the HASTA_DUSEN table for EF Core. Each property gets an
 * explicit upper-case column name, and some also get required or length rules. The class adds a
 * named primary key and five single-column indexes. EF Core calls Configure while building the
 * model when this configuration is applied. The builder calls only record settings, so their order
 * inside the method does not change the resulting model.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class HastaDusenMap : IEntityTypeConfiguration<HastaDusen>
{
    public void Configure(EntityTypeBuilder<HastaDusen> builder)
    {
        // Id becomes the primary key declared further down. HasSequence, from the LanroNix
        // extensions namespace, ties this column to the database sequence HASTA_DUSEN_SIRANO.
        builder.Property(p => p.Id)
                    .HasColumnName("SIRA_NO")
                    .IsRequired()
                    .HasSequence("HASTA_DUSEN_SIRANO");
        builder.Property(p => p.TransactionDate)
                    .HasColumnName("ISLEM_TARIHI")
                    .IsRequired();
        builder.Property(p => p.KimlikNo)
                    .HasColumnName("KIMLIK_NO")
                    .IsRequired();
        builder.Property(p => p.OnkayitId)
                    .HasColumnName("ONKAYIT_SIRANO")
                    .IsRequired();
        // With a length limit of 1, YatPol holds a single character. EF Core does not check this
        // length itself when saving, so the database column is where the size applies.
        builder.Property(p => p.YatPol)
                    .HasColumnName("YAT_POL")
                    .HasMaxLength(1)
                    .IsRequired();
        builder.Property(p => p.ProtokolNo)
                    .HasColumnName("PROTOKOL_NO")
                    .IsRequired();
        builder.Property(p => p.TransactionByUser)
                    .HasColumnName("ISLEM_YAPAN")
                    .IsRequired();
        builder.Property(p => p.OturumKodu)
                    .HasColumnName("OTURUM_KODU")
                    .IsRequired();
        // From here on no IsRequired is given, so each column's nullability follows the CLR type
        // of its property.
        builder.Property(p => p.DusmeTarihi)
                    .HasColumnName("DUSME_TARIHI");
        builder.Property(p => p.DustuguYer)
                    .HasColumnName("DUSTUGU_YER");
        builder.Property(p => p.DusmeRiskiSkoru)
                    .HasColumnName("DUSME_RISKI_SKORU");
        builder.Property(p => p.BildirimYapan)
                    .HasColumnName("BILDIRIM_YAPAN");
        builder.Property(p => p.BildirimYapanMeslek)
                    .HasColumnName("BILDIRIM_YAPAN_MESLEK");
        builder.Property(p => p.AlinanOnlemler)
                    .HasColumnName("ALINAN_ONLEMLER")
                    .HasMaxLength(1000);
        builder.Property(p => p.DoGenelDurum)
                    .HasColumnName("DO_GENEL_DURUM")
                    .HasMaxLength(1000);
        builder.Property(p => p.DsGenelDurum)
                    .HasColumnName("DS_GENEL_DURUM")
                    .HasMaxLength(1000);
        builder.Property(p => p.Aktif)
                    .HasColumnName("AKTIF");
        builder.Property(p => p.Aciklama)
            .HasColumnName("ACIKLAMA")
            .HasMaxLength(4000);

        // HasName sets the constraint name PK_HASTA_DUSEN in place of the name EF Core would
        // generate by convention.
        builder.HasKey(p => p.Id)
               .HasName("PK_HASTA_DUSEN");

        // Each index covers one column and has no IsUnique, so it allows duplicates. Many rows may
        // share the same KimlikNo, ProtokolNo or YatPol value.
        builder.HasIndex(p => p.TransactionDate)
               .HasDatabaseName("HASTA_DUSEN_IT");
        builder.HasIndex(p => p.KimlikNo)
               .HasDatabaseName("HASTA_DUSEN_KN");
        builder.HasIndex(p => p.OnkayitId)
               .HasDatabaseName("HASTA_DUSEN_OS");
        builder.HasIndex(p => p.ProtokolNo)
               .HasDatabaseName("HASTA_DUSEN_PN");
        builder.HasIndex(p => p.YatPol)
               .HasDatabaseName("HASTA_DUSEN_YP");
        builder.ToTable("HASTA_DUSEN");
    }
}
