/*
 * Maps the EczUrunKayit entity to the ECZ_URUN_KAYIT table for EF Core, giving every configured
 * property an explicit column name and, for many of them, a maximum length. Many columns are
 * capped at one character. Their CLR types are not shown here, so check the entity before changing
 * a length. Id takes its values through the project's HasSequence extension and is the only key,
 * while UrunKodu is an ordinary column. No relationships or indexes are configured in this method.
 */
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using LanroNix.Inpatient.Ef.Entities.Maps;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class EczUrunKayitMap : IEntityTypeConfiguration<EczUrunKayit>
{
    public void Configure(EntityTypeBuilder<EczUrunKayit> builder)
    {
        // HasMaxLength sets the column size used by generated schema and the provider's parameter
        // sizes. It does not trim longer values in memory.
        builder.Property(p => p.BarkodNo)
           .HasColumnName("BARKOD_NO")
           .HasMaxLength(25);
        
        builder.Property(p => p.EtkenMadde)
           .HasColumnName("ETKEN_MADDE")
           .HasMaxLength(120);
        
        // Properties with no HasMaxLength or IsRequired, such as GelirKodu, keep EF Core's
        // defaults: nullability follows the property's CLR type and size is left to the provider.
        builder.Property(p => p.GelirKodu)
           .HasColumnName("GELIR_KODU");
        
        builder.Property(p => p.MaximDoz)
           .HasColumnName("MAXIM_DOZ");
        
        builder.Property(p => p.MinimSure)
           .HasColumnName("MINIM_SURE");
        
        // Id is the SIRA_NO column. The HasSequence call from
        // LanroNix.EntityFrameworkCore.Extensions names ECZ_URUN_NO as its sequence, and
        // IsRequired keeps the column non-nullable.
        builder.Property(p => p.Id)
           .HasColumnName("SIRA_NO")
           .IsRequired()
           .HasSequence("ECZ_URUN_NO");
        
        builder.Property(p => p.UbbBarkodNo)
           .HasColumnName("UBB_BARKOD_NO")
           .HasMaxLength(25);
        
        builder.Property(p => p.UrunAdi)
           .HasColumnName("URUN_ADI")
           .HasMaxLength(90);
        
        // UrunKodu, up to 8 characters, is a separate column from the SIRA_NO key. The settings
        // and service maps in this namespace also have a URUN_KODU column.
        builder.Property(p => p.UrunKodu)
           .HasColumnName("URUN_KODU")
           .HasMaxLength(8);
        
        // The property name reads Sok while the column string reads STOK. The database only sees
        // the string, so renaming the property keeps the mapping, but editing the string points it
        // at another column.
        builder.Property(p => p.ArtanSokFaturaEdilsin)
           .HasColumnName("ARTAN_STOK_FATURA_EDILSIN")
           .HasMaxLength(1);
        
        builder.Property(p => p.ReziduIlac)
           .HasColumnName("REZIDU_ILAC")
           .HasMaxLength(1);
        
        // OnayliBitis and EsdegeriniVer below use the same column names and one-character limit as
        // in the EczUrunKayitAyar map.
        builder.Property(p => p.OnayliBitis)
           .HasColumnName("ONAYLI_BITIS")
           .HasMaxLength(1);
        
        builder.Property(p => p.BirimAdeti)
           .HasColumnName("BIRIM_ADETI");
        
        builder.Property(p => p.ReceteTuru)
           .HasColumnName("RECETE_TURU");
        
        builder.Property(p => p.SogukZincireTabi)
           .HasColumnName("SOGUK_ZINCIRE_TABI")
           .HasMaxLength(1);
        
        builder.Property(p => p.KisiselKoruyucuEkipman)
           .HasColumnName("KISISEL_KORUYUCU_EKIPMAN")
           .HasMaxLength(1);
        
        builder.Property(p => p.IhaleUrunTanimSirano)
           .HasColumnName("IHALE_URUN_TANIM_SIRANO");
        
        builder.Property(p => p.Birimi)
           .HasColumnName("BIRIMI")
           .HasMaxLength(10);
        
        builder.Property(p => p.EsdegerUrunGrubu)
           .HasColumnName("ESDEGER_URUN_GRUBU")
           .HasMaxLength(20);
        
        builder.Property(p => p.EsdegeriniVer)
           .HasColumnName("ESDEGERINI_VER")
           .HasMaxLength(1);
        
        builder.Property(p => p.UrunUyarilari)
           .HasColumnName("URUN_UYARILARI")
           .HasMaxLength(250);
        
        builder.Property(p => p.Uyusturucu)
           .HasColumnName("UYUSTURUCU")
           .HasMaxLength(1);
        
        builder.Property(p => p.AtikDepoyaAtilabilir)
           .HasColumnName("ATIK_DEPOYA_ATILABILIR")
           .HasMaxLength(1);
        
        builder.Property(p => p.SutKodu)
           .HasColumnName("SUT_KODU")
           .HasMaxLength(8);
        
        builder.Property(p => p.TibbiMalzemeKayitId)
           .HasColumnName("TIBBI_MALZEME_KAYIT_ID");
        
        builder.Property(p => p.TekSeferlikMiktar)
           .HasColumnName("TEK_SEFERLIK_MIKTAR");
        
        builder.Property(p => p.YuksekRiskliIlac)
           .HasColumnName("YUKSEK_RISKLI_ILAC")
           .HasMaxLength(1);
        
        builder.Property(p => p.HastayaDusmesin)
           .HasColumnName("HASTAYA_DUSMESIN")
           .HasMaxLength(1);
        
        builder.Property(p => p.Cinsiyet)
           .HasColumnName("CINSIYET");
        
        builder.Property(p => p.GebelikteKullanilmaz)
           .HasColumnName("GEBELIKTE_KULLANILMAZ")
           .HasMaxLength(1);
        
        builder.Property(p => p.DarTerapotik)
           .HasColumnName("DAR_TERAPOTIK")
           .HasMaxLength(1);
        
        builder.Property(p => p.IsiktanEtkilenir)
           .HasColumnName("ISIKTAN_ETKILENIR")
           .HasMaxLength(1);
        
        builder.Property(p => p.EmzirirkenKullanilmaz)
           .HasColumnName("EMZIRIRKEN_KULLANILMAZ")
           .HasMaxLength(1);
        
        builder.Property(p => p.BesinEtkilesimNo)
           .HasColumnName("BESIN_ETKILESIM_NO");
        
        builder.Property(p => p.Antibiyotik)
           .HasColumnName("ANTIBIYOTIK");
        
        builder.Property(p => p.AntibiyotikUyariGun)
           .HasColumnName("ANTIBIYOTIK_UYARI_GUN");
        
        builder.Property(p => p.EhuOnayi)
           .HasColumnName("EHU_ONAYI");
        
        builder.Property(p => p.ProfilaksideUygulanabilir)
           .HasColumnName("PROFILAKSIDE_UYGULANABILIR")
           .HasMaxLength(1);
        
        builder.Property(p => p.KullanimSekli)
           .HasColumnName("KULLANIM_SEKLI");
        
        builder.Property(p => p.KullanimAcTok)
           .HasColumnName("KULLANIM_AC_TOK");
        
        builder.Property(p => p.HastaBazliMalzeme)
           .HasColumnName("HASTA_BAZLI_MALZEME")
           .HasMaxLength(1);
        
        builder.Property(p => p.HamileKriter)
           .HasColumnName("HAMILE_KRITER");
        
        builder.Property(p => p.DoktorRaporu)
           .HasColumnName("DOKTOR_RAPORU")
           .HasMaxLength(1);
        
        builder.Property(p => p.AkisHiziGirilebilir)
           .HasColumnName("AKIS_HIZI_GIRILEBILIR")
           .HasMaxLength(1);
        
        builder.Property(p => p.TpnAmbalajMiktari)
           .HasColumnName("TPN_AMBALAJ_MIKTARI");
        
        builder.Property(p => p.GozBilgisiGirilebilir)
           .HasColumnName("GOZ_BILGISI_GIRILEBILIR")
           .HasMaxLength(1);
        
        builder.Property(p => p.KurulRaporu)
           .HasColumnName("KURUL_RAPORU")
           .HasMaxLength(1);
        
        // The column string ends in ISTE while the property ends in Isle. The mapping follows the
        // string, so the string must keep matching the existing column.
        builder.Property(p => p.PaketKatlariOlarakIsle)
           .HasColumnName("PAKET_KATLARI_OLARAK_ISTE")
           .HasMaxLength(1);
        
        builder.Property(p => p.SatisFiyati)
           .HasColumnName("SATIS_FIYATI");
        
        // GrupKodu and GrupAdi are stored on each product row, capped at 5 and 30 characters.
        builder.Property(p => p.GrupKodu)
           .HasColumnName("GRUP_KODU")
           .HasMaxLength(5);
       
        builder.Property(p => p.GrupAdi)
           .HasColumnName("GRUP_ADI")
           .HasMaxLength(30);

        builder.Property(p => p.Unite)
          .HasColumnName("UNITE")
          .HasMaxLength(10);

        builder.Property(p => p.QrKodZorunlu)
           .HasColumnName("QR_KOD_ZORUNLU")
           .HasMaxLength(1);

        // Id is the only key column. The constraint name is given verbatim so that generated
        // schema and migrations use exactly that name.
        builder.HasKey(p => p.Id).HasName("SYS_C0013446");
        // ToTable fixes the table name, so the entity's class name does not decide it.
        builder.ToTable("ECZ_URUN_KAYIT");
    }
}
