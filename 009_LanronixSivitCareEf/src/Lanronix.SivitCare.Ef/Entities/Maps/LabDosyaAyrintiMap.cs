/*
 * Maps the LabDosyaAyrinti entity onto the LAB_DOSYA_AYRINTI table. It sets each property's column
 * name, length limits on the text columns, a named primary key and nine named indexes. EF Core
 * reads this configuration when it builds the context model, so any column or index name changed
 * here must still match the existing schema.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class LabDosyaAyrintiMap : IEntityTypeConfiguration<LabDosyaAyrinti>
    {
        public void Configure(EntityTypeBuilder<LabDosyaAyrinti> builder)
        {
            // The key column SIRA_NO is required, and the HasSequence extension ties it to the
            // LAB_DOSYA_AYRINTI_S sequence.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence<int>("LAB_DOSYA_AYRINTI_S");

            // YAT_POL holds at most one character, and the same limit applies to ONAY and
            // TEKRAR_CALIS below.
            builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");
            builder.Property(p => p.TetkikKodu).HasColumnName("TETKIK_KODU");
            // The Sonuc property is stored in TEST_DEGERI, which is capped at 80 characters and is
            // indexed below as LAB_DOSYA_AYRINTI_IDX5.
            builder.Property(p => p.Sonuc).HasColumnName("TEST_DEGERI").HasMaxLength(80);
            builder.Property(p => p.Durumu).HasColumnName("DURUMU");
            builder.Property(p => p.CihazKodu).HasColumnName("CIHAZ_KODU");
            builder.Property(p => p.YuklenenId).HasColumnName("YUKLENEN_SIRA_NO");
            builder.Property(p => p.Onay).HasColumnName("ONAY").HasMaxLength(1);
            builder.Property(p => p.Siralama).HasColumnName("SIRALAMA");
            builder.Property(p => p.BarkodNo).HasColumnName("BARKOD_NO");
            builder.Property(p => p.TekrarCalis).HasColumnName("TEKRAR_CALIS").HasMaxLength(1);
            builder.Property(p => p.OnayTarihi).HasColumnName("ONAY_TARIHI");
            builder.Property(p => p.CalismaTarihi).HasColumnName("CALISMA_TARIHI");
            builder.Property(p => p.SonucTarihi).HasColumnName("SONUC_TARIHI");

            builder.HasKey(p => p.Id).HasName("LAB_PK_DOSYAAYRINTI");
            builder.HasIndex(p => p.YuklenenId).HasDatabaseName("INX_LDA_YUKSIRA");
            builder.HasIndex(p => p.BarkodNo).HasDatabaseName("LAB_BARKODY");
            builder.HasIndex(p => p.Id).HasDatabaseName("LAB_DOSYA_AYRINTI_IDX1");
            // YAT_POL is the leading column of this composite index, so a lookup by YAT_POL alone,
            // or by YAT_POL together with PROTOKOL_NO, can use it; a lookup by PROTOKOL_NO alone
            // generally cannot.
            builder.HasIndex(p => new { p.YatPol, p.ProtokolNo }).HasDatabaseName("LAB_DOSYA_AYRINTI_IDX2");
            builder.HasIndex(p => p.CihazKodu).HasDatabaseName("LAB_DOSYA_AYRINTI_IDX4");
            builder.HasIndex(p => p.Sonuc).HasDatabaseName("LAB_DOSYA_AYRINTI_IDX5");
            builder.HasIndex(p => p.OnayTarihi).HasDatabaseName("LAB_DOSYA_AYRINTI_ONY");
            builder.HasIndex(p => p.TetkikKodu).HasDatabaseName("LAB_DOSYA_AYRINTI_TETKIK_KODU");

            builder.ToTable("LAB_DOSYA_AYRINTI");
        }
    }
}
