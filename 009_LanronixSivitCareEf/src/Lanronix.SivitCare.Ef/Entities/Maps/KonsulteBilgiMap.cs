/*
 * Maps KonsulteBilgi onto KONSULTE_BILGI for EF Core. Besides naming every column and tying the
 * key to the KONSULTE_BILGI_SIRANO sequence, it declares seven indexes with explicit database
 * names: one composite and six on single columns. Migrations and generated SQL use these names
 * instead of EF Core's default IX_ names. Only the key and the three 4000-character text columns
 * carry constraints here, and every other column takes its nullability and type from the entity's
 * property types.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class KonsulteBilgiMap : IEntityTypeConfiguration<KonsulteBilgi>
{
    public void Configure(EntityTypeBuilder<KonsulteBilgi> builder)
    {
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence(seqName: "KONSULTE_BILGI_SIRANO");

        builder.Property(p => p.MuaTarihSaat)
            .HasColumnName("MUA_TARIH_SAAT");

        builder.Property(p => p.YuklenenId)
            .HasColumnName("YUKLENEN_SIRANO");

        // ISTEM_SEBEBI, KONS_MUA_BULGULARI and KONS_MUA_OZETI are each sized at 4000 characters;
        // EF Core neither truncates nor checks longer values, so overflow is left to the database.
        builder.Property(p => p.IstemSebebi)
            .HasColumnName("ISTEM_SEBEBI")
            .HasMaxLength(4000);

        builder.Property(p => p.KonsMuaBulgulari)
            .HasColumnName("KONS_MUA_BULGULARI")
            .HasMaxLength(4000);

        builder.Property(p => p.KonsMuaOzeti)
            .HasColumnName("KONS_MUA_OZETI")
            .HasMaxLength(4000);

        builder.Property(p => p.IsteyenOnkayitId)
            .HasColumnName("ISTEYEN_ONKAYIT_SIRANO");

        builder.Property(p => p.IstenenOnkayitId)
            .HasColumnName("ISTENEN_ONKAYIT_SIRANO");

        builder.Property(p => p.GelmeTarihi)
            .HasColumnName("GELME_TARIHI");

        builder.Property(p => p.CagirmaTarihi)
            .HasColumnName("CAGIRMA_TARIHI");

        builder.Property(p => p.KonsulteTuru)
            .HasColumnName("KONSULTE_TURU");

        builder.Property(p => p.KimlikNo)
            .HasColumnName("KIMLIK_NO");

        builder.Property(p => p.KonsulteEdilenDr)
            .HasColumnName("KONSULTE_EDILEN_DR");

        builder.Property(p => p.OturumKodu)
            .HasColumnName("OTURUM_KODU");

        builder.Property(p => p.IslemYapan)
            .HasColumnName("ISLEM_YAPAN");

        builder.Property(p => p.IslemTarihi)
            .HasColumnName("ISLEM_TARIHI");

        builder.Property(p => p.ServisKodu)
            .HasColumnName("SERVIS_KODU");

        builder.Property(p => p.KonsulteEdenBrans)
            .HasColumnName("KONSULTE_EDEN_BRANS");
            
        builder.Property(p => p.KonsulteEdenDoktor)
            .HasColumnName("KONSULTE_EDEN_DOKTOR");

        builder.HasKey(p => p.Id)
            .HasName("PK_KONSULTE_BILGI");

        // Column order gives this index its reach: it can serve filters on KonsulteEdilenDr,
        // narrowed further by MuaTarihSaat and then IslemTarihi, with IsteyenOnkayitId last, while
        // a query on IsteyenOnkayitId alone relies on KONSULTE_ISTONKSIRA instead.
        builder.HasIndex(p => new { p.KonsulteEdilenDr, p.MuaTarihSaat, p.IslemTarihi, p.IsteyenOnkayitId })
            .HasDatabaseName("IDX$$_425D0001");

        // None of the indexes in this map calls IsUnique, so duplicate values are allowed in every
        // indexed column.
        builder.HasIndex(p => p.KonsulteEdilenDr)
            .HasDatabaseName("INX_KONSULTEBILGIDR");

        builder.HasIndex(p => p.KimlikNo)
            .HasDatabaseName("INX_KONSULTEKIMLIKNO");

        builder.HasIndex(p => p.YuklenenId)
            .HasDatabaseName("KONSULTE_BILGI_IDX1");

        builder.HasIndex(p => p.IstenenOnkayitId)
            .HasDatabaseName("KONSULTE_ISTENENONKSIRA");

        builder.HasIndex(p => p.IsteyenOnkayitId)
            .HasDatabaseName("KONSULTE_ISTONKSIRA");

        builder.HasIndex(p => p.ServisKodu)
            .HasDatabaseName("KONSULTEBILGI_SERVISKODU");
        
        builder.ToTable("KONSULTE_BILGI");
    }
}
