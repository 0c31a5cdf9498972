/*
 * Maps KonsulteBilgi rows to KONSULTE_BILGI. The SIRA_NO key draws on the KONSULTE_BILGI_SIRANO
 * sequence through the project's HasSequence extension, three free-text columns are sized to 4000
 * characters, and the other properties each map to one upper-case column. No navigation or foreign
 * key is configured here, so the id and code columns are held as plain values.
 */
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class KonsulteBilgiMap : IEntityTypeConfiguration<KonsulteBilgi>
{
    public void Configure(EntityTypeBuilder<KonsulteBilgi> builder)
    {
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence("KONSULTE_BILGI_SIRANO");
        // From here on the columns get no length or required setting, so EF Core takes their type
        // and nullability from each property's CLR type.
        builder.Property(p => p.OrderUygulamaId).HasColumnName("ORDER_UYGULAMA_SIRANO");
        builder.Property(p => p.MuaTarihSaat).HasColumnName("MUA_TARIH_SAAT");
        builder.Property(p => p.YuklenenId).HasColumnName("YUKLENEN_SIRANO");
        // IstemSebebi, KonsMuaBulgulari and KonsMuaOzeti are each capped at 4000 characters, and
        // longer text does not fit these columns.
        builder.Property(p => p.IstemSebebi).HasColumnName("ISTEM_SEBEBI").HasMaxLength(4000);
        builder.Property(p => p.KonsMuaBulgulari).HasColumnName("KONS_MUA_BULGULARI").HasMaxLength(4000);
        builder.Property(p => p.KonsMuaOzeti).HasColumnName("KONS_MUA_OZETI").HasMaxLength(4000);
        builder.Property(p => p.IsteyenOnkayitId).HasColumnName("ISTEYEN_ONKAYIT_SIRANO");
        builder.Property(p => p.IstenenOnkayitId).HasColumnName("ISTENEN_ONKAYIT_SIRANO");
        builder.Property(p => p.GelmeTarihi).HasColumnName("GELME_TARIHI");
        builder.Property(p => p.CagirmaTarihi).HasColumnName("CAGIRMA_TARIHI");
        builder.Property(p => p.KonsulteTuru).HasColumnName("KONSULTE_TURU");
        builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO");
        builder.Property(p => p.KonsulteEdilenDr).HasColumnName("KONSULTE_EDILEN_DR");
        builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
        builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
        builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
        builder.Property(p => p.ServisKodu).HasColumnName("SERVIS_KODU");
        builder.Property(p => p.KonsulteEdenBrans).HasColumnName("KONSULTE_EDEN_BRANS");
        builder.Property(p => p.KonsulteEdenDoktor).HasColumnName("KONSULTE_EDEN_DOKTOR");
        // The anonymous-type form with one member gives the same single-column key on Id as
        // HasKey(p => p.Id). Here the key is named PK_KONSULTE_BILGI.
        builder.HasKey(p => new { p.Id }).HasName("PK_KONSULTE_BILGI");

        builder.ToTable("KONSULTE_BILGI");

    }
}
