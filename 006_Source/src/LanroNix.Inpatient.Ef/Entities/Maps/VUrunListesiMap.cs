/*
 * Maps each VUrunListesi property onto an upper-case column of VURUN_LISTESI through EF Core's
 * fluent API. Every property is renamed explicitly, and many string columns get a size limit. Only
 * Id is marked required. The table name is set last, and no key or relationship is declared, so
 * the entity stands alone in the model. EF Core runs Configure while it builds the context model,
 * not on each query, so changes here affect every query against this entity.
 */
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class VUrunListesiMap : IEntityTypeConfiguration<VUrunListesi>
{
    /// <summary>
    /// Calls are independent of each other, so their order doesn't matter; each one only adds
    /// metadata for one property or for the table.
    /// </summary>
    public void Configure(EntityTypeBuilder<VUrunListesi> builder)
    {
        // No HasKey call follows, so EF Core picks Id as the primary key by its naming convention;
        // renaming the property would leave the entity without a key and model building would
        // fail.
        builder.Property(p => p.Id).HasColumnName("URUN_SIRANO").IsRequired();
        // HasMaxLength(1) marks a single-character column; the limit shapes migrations and
        // parameter sizes, but EF Core itself does not reject a longer string on SaveChanges, so
        // the database enforces it.
        builder.Property(p => p.AkisHiziGirilebilir).HasColumnName("AKIS_HIZI_GIRILEBILIR").HasMaxLength(1);
        builder.Property(p => p.Antibiyotik).HasColumnName("ANTIBIYOTIK").HasMaxLength(1);
        // Properties without IsRequired or HasMaxLength take nullability and store type from their
        // CLR type, so making such a property nullable changes the column EF Core expects.
        builder.Property(p => p.AntibiyotikUyariGun).HasColumnName("ANTIBIYOTIK_UYARI_GUN");
        builder.Property(p => p.BarkodNo).HasColumnName("BARKOD_NO").HasMaxLength(25);
        builder.Property(p => p.BinaNo).HasColumnName("BINA_NO").HasMaxLength(50);
        builder.Property(p => p.BirimAdeti).HasColumnName("BIRIM_ADETI");
        builder.Property(p => p.Birimi).HasColumnName("BIRIMI").HasMaxLength(10);
        builder.Property(p => p.Cinsiyet).HasColumnName("CINSIYET").HasMaxLength(1);
        builder.Property(p => p.DarTerapotik).HasColumnName("DAR_TERAPOTIK").HasMaxLength(1);
        builder.Property(p => p.DepoAdi).HasColumnName("DEPO_ADI").HasMaxLength(40);
        builder.Property(p => p.DepoNo).HasColumnName("DEPO_NO");
        builder.Property(p => p.DoktorRaporu).HasColumnName("DOKTOR_RAPORU").HasMaxLength(1);
        builder.Property(p => p.EhuOnayi).HasColumnName("EHU_ONAYI");
        builder.Property(p => p.EmzirirkenKullanilmaz).HasColumnName("EMZIRIRKEN_KULLANILMAZ").HasMaxLength(1);
        builder.Property(p => p.Enyakinmiat).HasColumnName("ENYAKINMIAT");
        builder.Property(p => p.EsdegeriniVer).HasColumnName("ESDEGERINI_VER").HasMaxLength(1);
        builder.Property(p => p.Esdegerkodu).HasColumnName("ESDEGERKODU").HasMaxLength(20);
        builder.Property(p => p.EtkenMadde).HasColumnName("ETKEN_MADDE").HasMaxLength(120);
        builder.Property(p => p.FarmakolojikGrupId).HasColumnName("FARMAKOLOJIK_GRUP_SIRANO");
        builder.Property(p => p.GebelikteKullanilmaz).HasColumnName("GEBELIKTE_KULLANILMAZ").HasMaxLength(1);
        builder.Property(p => p.GelirKodu).HasColumnName("GELIR_KODU");
        builder.Property(p => p.GozBilgisiGirilebilir).HasColumnName("GOZ_BILGISI_GIRILEBILIR").HasMaxLength(1);
        builder.Property(p => p.GrupAdi).HasColumnName("GRUP_ADI").HasMaxLength(30);
        builder.Property(p => p.GrupKodu).HasColumnName("GRUP_KODU").HasMaxLength(5);
        builder.Property(p => p.HamileKriter).HasColumnName("HAMILE_KRITER");
        builder.Property(p => p.HastaBazliMalzeme).HasColumnName("HASTA_BAZLI_MALZEME").HasMaxLength(1);
        builder.Property(p => p.IegmAmbalajMiktari).HasColumnName("IEGM_AMBALAJ_MIKTARI");
        builder.Property(p => p.IsiktanEtkilenir).HasColumnName("ISIKTAN_ETKILENIR").HasMaxLength(1);
        builder.Property(p => p.Kalan).HasColumnName("KALAN");
        builder.Property(p => p.KullanimAcTok).HasColumnName("KULLANIM_AC_TOK");
        builder.Property(p => p.KullanimSekli).HasColumnName("KULLANIM_SEKLI");
        builder.Property(p => p.KurulRaporu).HasColumnName("KURUL_RAPORU").HasMaxLength(1);
        builder.Property(p => p.OnayliBitis).HasColumnName("ONAYLI_BITIS").HasMaxLength(1);
        builder.Property(p => p.PaketKatlariOlarakIste).HasColumnName("PAKET_KATLARI_OLARAK_ISTE").HasMaxLength(1);
        builder.Property(p => p.ProfilaksideUygulanabilir).HasColumnName("PROFILAKSIDE_UYGULANABILIR").HasMaxLength(1);
        builder.Property(p => p.Psikotrop).HasColumnName("PSIKOTROP").HasMaxLength(1);
        builder.Property(p => p.ReceteTuru).HasColumnName("RECETE_TURU");
        builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
        builder.Property(p => p.SatisFiyati).HasColumnName("SATIS_FIYATI");
        builder.Property(p => p.ServisteGorunsunmu).HasColumnName("SERVISTE_GORUNSUNMU").HasMaxLength(1);
        builder.Property(p => p.ServistekiBirimi).HasColumnName("SERVISTEKI_BIRIMI").HasMaxLength(10);
        builder.Property(p => p.SutKodu).HasColumnName("SUT_KODU").HasMaxLength(8);
        builder.Property(p => p.TpnAmbalajBirimi).HasColumnName("TPN_AMBALAJ_BIRIMI").HasMaxLength(10);
        builder.Property(p => p.TpnAmbalajMiktari).HasColumnName("TPN_AMBALAJ_MIKTARI");
        builder.Property(p => p.UbbBarkodno).HasColumnName("UBB_BARKODNO").HasMaxLength(25);
        builder.Property(p => p.UniteAdeti).HasColumnName("UNITE_ADETI");
        // The limits differ per column, for example 90 for URUN_ADI and 250 for URUN_UYARILARI,
        // and should match the real column sizes.
        builder.Property(p => p.UrunAdi).HasColumnName("URUN_ADI").HasMaxLength(90);
        builder.Property(p => p.UrunKodu).HasColumnName("URUN_KODU").HasMaxLength(8);
        builder.Property(p => p.UrunUyarilari).HasColumnName("URUN_UYARILARI").HasMaxLength(250);
        builder.Property(p => p.Uyusturucu).HasColumnName("UYUSTURUCU").HasMaxLength(1);
        builder.Property(p => p.YarimdozReceteEdilemez).HasColumnName("YARIMDOZ_RECETE_EDILEMEZ").HasMaxLength(1);
        builder.Property(p => p.Yil).HasColumnName("YIL");
        builder.Property(p => p.YuksekRiskliIlac).HasColumnName("YUKSEK_RISKLI_ILAC").HasMaxLength(1);

        // ToTable makes EF Core read and write these columns under VURUN_LISTESI; every name above
        // must exist there, or queries fail when they run rather than when the model is built.
        builder.ToTable("VURUN_LISTESI");
    }
}
