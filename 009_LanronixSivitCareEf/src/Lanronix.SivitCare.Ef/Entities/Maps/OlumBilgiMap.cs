/*
 * Maps the OlumBilgi entity onto the OLUM_BILGILERI table with the EF Core Fluent API. The single
 * Configure method runs when EF Core builds the model and this configuration is applied. It
 * renames every property to its upper-case column, caps the length of string columns where a limit
 * is known, and ties the key to a named sequence. It then declares the primary key, two plain
 * indexes and one unique index, and names the table. Nothing here runs per query; it only shapes
 * the model that later queries and migrations use.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
	/// <summary>
	/// Internal, so only code in this assembly can construct it. Applying configurations from this
	/// assembly still picks it up.
	/// </summary>
	internal class OlumBilgiMap : IEntityTypeConfiguration<OlumBilgi>
	{
		/// <summary>
		/// Each call on builder adds to one shared model description, so the order of the
		/// statements below does not change the result. For example, the key on Id can be declared
		/// after all the column mappings.
		/// </summary>
		public void Configure(EntityTypeBuilder<OlumBilgi> builder)
		{
			// Id is required and is bound, through the HasSequence extension from the LanroNix
			// library, to the sequence OLUM_BILGILERI_SIRANO. Renaming that sequence here without
			// renaming it in the database would break the link.
			builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("OLUM_BILGILERI_SIRANO");
			builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
			builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO");
			builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
			// HasMaxLength(1) is used on many yes/no-style columns in this file, such as
			// OLUM_YARALANMA_SONUCU_OLUSTU and OTOPSI_YAPILDI. Each of them holds a single
			// character.
			builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
			builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");
			builder.Property(p => p.DoktorKodu).HasColumnName("DOKTOR_KODU");
			builder.Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI");
			builder.Property(p => p.OlumTarihi).HasColumnName("OLUM_TARIHI");
			builder.Property(p => p.OlumYeri).HasColumnName("OLUM_YERI");
			builder.Property(p => p.AnneOlumuDurumu).HasColumnName("ANNE_OLUMU_DURUMU");
			builder.Property(p => p.DuzenleyenMemur).HasColumnName("DUZENLEYEN_MEMUR");
			// The BB_ columns carry their own limits: 40 for the name, 100 for the address and 11
			// for BB_TCNO. BB_DOGUMTARIHI has no limit because it is not capped here.
			builder.Property(p => p.BbAdisoyadi).HasColumnName("BB_ADISOYADI").HasMaxLength(40);
			builder.Property(p => p.BbAdresi).HasColumnName("BB_ADRESI").HasMaxLength(100);
			builder.Property(p => p.BbDogumtarihi).HasColumnName("BB_DOGUMTARIHI");
			builder.Property(p => p.BbTcno).HasColumnName("BB_TCNO").HasMaxLength(11);
			// ACIKLAMA allows up to 4000 characters. Properties without HasMaxLength, such as
			// OLUM_YERI, fall back to the provider's default type mapping.
			builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(4000);
			builder.Property(p => p.OlumOlanIl).HasColumnName("OLUM_OLAN_IL");
			builder.Property(p => p.OlumOlanIlce).HasColumnName("OLUM_OLAN_ILCE");
			builder.Property(p => p.OlumOtopsi).HasColumnName("OLUM_OTOPSI");
			builder.Property(p => p.TesbitedenKurum).HasColumnName("TESBITEDEN_KURUM");
			builder.Property(p => p.GommeyeIzinVeren).HasColumnName("GOMMEYE_IZIN_VEREN").HasMaxLength(100);
			builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
			builder.Property(p => p.OlumYeriTuru).HasColumnName("OLUM_YERI_TURU");
			builder.Property(p => p.SaglikKurulusunaGelisNedeni).HasColumnName("SAGLIK_KURULUSUNA_GELIS_NEDENI");
			builder.Property(p => p.SaglikKurulusunaGelisIcd).HasColumnName("SAGLIK_KURULUSUNA_GELIS_ICD");
			builder.Property(p => p.OlumNedeni).HasColumnName("OLUM_NEDENI");
			builder.Property(p => p.OlumNedeniIcd).HasColumnName("OLUM_NEDENI_ICD");
			builder.Property(p => p.OnedeniTesbitEdenKurumTuru).HasColumnName("ONEDENI_TESBIT_EDEN_KURUM_TURU");
			builder.Property(p => p.OnedeniTesbitEdenKurum).HasColumnName("ONEDENI_TESBIT_EDEN_KURUM").HasMaxLength(100);
			builder.Property(p => p.OlumYaralanmaSonucuOlustu).HasColumnName("OLUM_YARALANMA_SONUCU_OLUSTU").HasMaxLength(1);
			builder.Property(p => p.IsyeriYaralanmasi).HasColumnName("ISYERI_YARALANMASI").HasMaxLength(1);
			builder.Property(p => p.YaralanmaTarihi).HasColumnName("YARALANMA_TARIHI");
			builder.Property(p => p.YaralanmaYeri).HasColumnName("YARALANMA_YERI");
			builder.Property(p => p.OtopsiYapildi).HasColumnName("OTOPSI_YAPILDI").HasMaxLength(1);
			builder.Property(p => p.OlumNedeniOtopsiIleBulundu).HasColumnName("OLUM_NEDENI_OTOPSI_ILE_BULUNDU").HasMaxLength(1);
			builder.Property(p => p.OtopsiyleFazlaBilgiEdilir).HasColumnName("OTOPSIYLE_FAZLA_BILGI_EDILIR").HasMaxLength(1);
			builder.Property(p => p.NufusKagidiniImhaEden).HasColumnName("NUFUS_KAGIDINI_IMHA_EDEN");
			builder.Property(p => p.ImhayiOnaylayan).HasColumnName("IMHAYI_ONAYLAYAN");
			builder.Property(p => p.DuzenlemeyiOnaylayan).HasColumnName("DUZENLEMEYI_ONAYLAYAN");
			builder.Property(p => p.ImhaTarihi).HasColumnName("IMHA_TARIHI");
			builder.Property(p => p.ImhaOnayTarihi).HasColumnName("IMHA_ONAY_TARIHI");
			builder.Property(p => p.DuzenlemeOnayTarihi).HasColumnName("DUZENLEME_ONAY_TARIHI");
			builder.Property(p => p.DuzenlemeTarihi).HasColumnName("DUZENLEME_TARIHI");
			builder.Property(p => p.DuzenlemeYapildigiYer).HasColumnName("DUZENLEME_YAPILDIGI_YER").HasMaxLength(100);
			builder.Property(p => p.KayitNo).HasColumnName("KAYIT_NO");
			builder.Property(p => p.OluDogum).HasColumnName("OLU_DOGUM").HasMaxLength(1);
			builder.Property(p => p.BebekOlumu).HasColumnName("BEBEK_OLUMU").HasMaxLength(1);
			builder.Property(p => p.DogumSaati).HasColumnName("DOGUM_SAATI");
			// OLEN_BEBEK_ANNE_TC is capped at 12 characters. BB_TCNO and DUZENLEME_ONAYLAYAN_TC
			// are capped at 11.
			builder.Property(p => p.OlenBebekAnneTc).HasColumnName("OLEN_BEBEK_ANNE_TC").HasMaxLength(12);
			builder.Property(p => p.OlenBebekAnneYasi).HasColumnName("OLEN_BEBEK_ANNE_YASI");
			builder.Property(p => p.OlenBebekAnneDogumSirasi).HasColumnName("OLEN_BEBEK_ANNE_DOGUM_SIRASI");
			builder.Property(p => p.OlenBebekAnneGebelikSuresi).HasColumnName("OLEN_BEBEK_ANNE_GEBELIK_SURESI");
			builder.Property(p => p.OlenBebekAnneDogumAgirligi).HasColumnName("OLEN_BEBEK_ANNE_DOGUM_AGIRLIGI");
			builder.Property(p => p.DuzenlemeOnaylayanTc).HasColumnName("DUZENLEME_ONAYLAYAN_TC").HasMaxLength(11);
			builder.Property(p => p.SyaralanmaYeri).HasColumnName("SYARALANMA_YERI");
			builder.Property(p => p.BebekOlumNedeni).HasColumnName("BEBEK_OLUM_NEDENI");
			builder.Property(p => p.DogumYontemi).HasColumnName("DOGUM_YONTEMI");
			builder.Property(p => p.DogumGercYer).HasColumnName("DOGUM_GERC_YER");
			builder.Property(p => p.GebelikAraligi).HasColumnName("GEBELIK_ARALIGI");
			builder.Property(p => p.GebelikSonucu).HasColumnName("GEBELIK_SONUCU");
			builder.Property(p => p.GebelikSonlanmaTar).HasColumnName("GEBELIK_SONLANMA_TAR");
			builder.Property(p => p.SnOpProtokolNo).HasColumnName("SN_OP_PROTOKOL_NO").HasMaxLength(50);
			builder.Property(p => p.SnIslemDurumu).HasColumnName("SN_ISLEM_DURUMU");
			builder.Property(p => p.SnIslemTarihi).HasColumnName("SN_ISLEM_TARIHI");
			builder.Property(p => p.SnOturumKodu).HasColumnName("SN_OTURUM_KODU");
			builder.Property(p => p.SnMsvsDurum).HasColumnName("SN_MSVS_DURUM");
			builder.Property(p => p.NakledilecegiYer).HasColumnName("NAKLEDILECEGI_YER").HasMaxLength(150);
			// The limit of 102 is kept as given. Shortening it would need a matching change to the
			// column.
			builder.Property(p => p.OlumNdnDegerlendirme).HasColumnName("OLUM_NDN_DEGERLENDIRME").HasMaxLength(102);
			builder.Property(p => p.SdogumAgirligi).HasColumnName("SDOGUM_AGIRLIGI");
			builder.Property(p => p.UssSonuckodu).HasColumnName("USS_SONUCKODU").HasMaxLength(10);
			builder.Property(p => p.UssSonGonderimtar).HasColumnName("USS_SON_GONDERIMTAR");
			builder.Property(p => p.GozBankasiEntegrasyon).HasColumnName("GOZ_BANKASI_ENTEGRASYON").HasMaxLength(50);
			builder.Property(p => p.Smsbilgilendirmezaman).HasColumnName("SMSBILGILENDIRMEZAMAN");
			// Names the primary key constraint PK_OLUM_BILGILERI, so generated migrations and
			// error messages use that name rather than an EF Core default.
			builder.HasKey(p => p.Id).HasName("PK_OLUM_BILGILERI");
			// Non-unique index on USS_SONUCKODU under a fixed database name.
			builder.HasIndex(p => p.UssSonuckodu).HasDatabaseName("NDX_OLUM_BILGILERI_82");
			// Non-unique index on ONKAYIT_SIRANO, so several rows may share one OnkayitId.
			builder.HasIndex(p => p.OnkayitId).HasDatabaseName("OLUMBILONKSIRA");
			// Unique index on KIMLIK_NO. A second row with the same KimlikNo is rejected by the
			// database when it is saved, and EF Core reports the failure on SaveChanges.
			builder.HasIndex(p => p.KimlikNo).IsUnique().HasDatabaseName("UNQ_OLUMBILGIKIMLIKNO");
			// Without this call, EF Core would take the table name from the entity or DbSet name
			// instead of OLUM_BILGILERI.
			builder.ToTable("OLUM_BILGILERI");
		}
	}
}
