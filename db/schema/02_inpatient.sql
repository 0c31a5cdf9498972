-- Inpatient (006 InpatientContext): tables, sequences and views, as EF/Npgsql maps them.
-- Made from InpatientContext's GenerateCreateScript() (Npgsql, DateTime as timestamp without time zone; a key mapped
-- with HasSequence takes DEFAULT nextval of its sequence), made idempotent with IF NOT EXISTS.
-- Tables that 01_hbys.sql creates only get the columns it lacks (ALTER TABLE ... ADD COLUMN IF NOT EXISTS):
-- KULLANICILAR, KULLANICI_UYELIK, KULLANICI_YETKI_TANIMLARI, SERVIS, SERVIS_ALT, SERVIS_YETKI.
-- VURUN_LISTESI and VRECETEAYRINTI are mapped as tables but are views over the tables (at the end).


CREATE SEQUENCE IF NOT EXISTS "ATC_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "CALISTIGI_SERVIS_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "DOKTOR_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "DOKTORBEKLEYENONAYLAR_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ECZ_DEPO_SIRA" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ECZ_GECIMSIZ_ILAC_NO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ECZ_GENELGIRIS_NO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ECZ_IHALE_URUN_TANIMLARI_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ECZ_URUN_BASKAKURUM_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ECZ_URUN_CIKIS_NO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ECZ_URUN_DOZ_BILGISI_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ECZ_URUN_GIRIS_KAREKOD_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ECZ_URUN_GIRIS_NO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ECZ_URUN_ICD10_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ECZ_URUN_IMHA_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ECZ_URUN_NO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ECZ_URUN_SERVIS_YASAKLAMA_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "EHU_GEREKCE_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "EHU_ONAY_TAKIP_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ETKIN_MADDE_ALERJI_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ICD_10_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ILAC_ALERJI_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ILAC_BESIN_ETKILESIM_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ILAC_RAPOR_TAKIP_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "KALEM_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "KALEMGRUP_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "KIMLIK_NO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "KONSULTE_BILGI_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "KONSULTE_ENGELLI_BRANSLAR_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "KULLANICI_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "KURUM_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "MUADIL_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ONKAYIT_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ORDER_SABLON_DETAY_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ORDER_SABLON_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ORDER_UYGULAMA_AYRINTI_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ORDER_UYGULAMA_BILGI_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "ORDER_UYGULAMA_HAREKET_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "PER_TATILLER_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "RECETE_AYRINTI_ONAY_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "RECETE_AYRINTI_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "RECETE_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "SABITLER_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "SERVIS_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "SERVIS_STOK_FIS_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "SERVIS_STOK_GIRIS_CIKIS_NO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "SERVIS_YETKI_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "SERVISALT_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "SERVISSTOK_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "STOKTAKIP_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "STOKYETKI_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "TABELA_HIZMETLER_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "TABELA_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "TABELA_ISLEMLER_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "TABELA_ORDER_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "TABELA_SABLON_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "TABELA_SABLON_ISLEM_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "TABELA_SABLON_ORDER_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "TANI_ONTANI_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "TANIMLAMALAR_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "TOPLU_ISTEM_AYRINTI_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "TOPLU_ISTEM_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "TPN_ORDER_AYRINTI_ID" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "YATANDIYETTAKIP_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "YATPOL_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE SEQUENCE IF NOT EXISTS "YUKLENEN_SIRANO" AS integer START WITH 1 INCREMENT BY 1 NO CYCLE;

CREATE TABLE IF NOT EXISTS "ATC" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ATC_SIRANO"')),
    "ATC" character varying(1000),
    "BARKOD_NO" character varying(15),
    "ETKIN_MADDE_KODU" character varying(10),
    "SGK_RECETE_TURU" integer,
    "GOSTER" integer,
    "ETKEN_MADDE" text,
    "ILAC_JENERIK_KODU" text,
    "HASAKTIFPASIF" text,
    "YATANODENME" text,
    CONSTRAINT "PK_ATC" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "CALISTIGI_SERVIS" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"CALISTIGI_SERVIS_SIRANO"')),
    "DOKTOR_KODU" integer,
    "GOREV_SERVIS" integer,
    "GOREV_SERVIS_ALT" integer,
    "GOREV_YERI" integer,
    CONSTRAINT "PK_CALISTIGISERVIS" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "DOKTOR_BEKLEYEN_ONAYLAR" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"DOKTORBEKLEYENONAYLAR_SIRANO"')),
    "DOKTOR_KODU" integer,
    "GONDEREN" integer,
    "GONDEREN_ONKAYIT_SIRANO" integer,
    "GONDEREN_OTURUM_KODU" integer,
    "GONDERME_TARIHI" timestamp without time zone,
    "KABUL_EDEN" integer,
    "KABUL_EDEN_ONKAYIT_SIRANO" integer,
    "KABUL_EDEN_OTURUM_KODU" integer,
    "KABUL_TARIHI" timestamp without time zone,
    "KAYNAK_SIRANO" integer,
    "TURU" integer,
    CONSTRAINT "PK_DOKTORBEKLEYENONAYLAR" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "DOKTORBILGILERI" (
    "SIRANO" integer NOT NULL DEFAULT (nextval('"DOKTOR_SIRANO"')),
    "ADSOYAD" character varying(40),
    "BRANSI" integer,
    "GOSTER" integer,
    "SABIT_KURUM_ID" integer,
    "TCKIMLIKNO" character varying(11),
    "UNVAN" character varying(30),
    "EHU_ONAYI_VEREBILIR" character varying(1),
    "EHU_ONAYI_VEREBILIR_MESAIDISI" character varying(1),
    "DOKTOR_TESCIL_NO" character varying(30),
    CONSTRAINT "PK_DOKTORBILGILERI" PRIMARY KEY ("SIRANO")
);

CREATE TABLE IF NOT EXISTS "DYT_YATAN_DIYET_TAKIP" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"YATANDIYETTAKIP_SIRANO"')),
    "ONKAYIT_SIRANO" numeric,
    "BITIS_TARIHI" timestamp without time zone,
    "DIYET_NO" numeric,
    "ISLEM_TARIHI" timestamp without time zone,
    CONSTRAINT "PK_DYTYATANDIYETTAKIP" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ECZ_DEPOLAR" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ECZ_DEPO_SIRA"')),
    "DEPO_ADI" character varying(40),
    "DEPO_ISLEM_TURU" character varying(10),
    "DEPO_TURU" character varying(20),
    "SABIT_KURUM_ID" integer,
    "NOBETCI_DEPO" text,
    "ISBASI_SAATI" timestamp without time zone,
    "ISSONU_SAATI" timestamp without time zone,
    CONSTRAINT "SYS_C0013582" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ECZ_GECIMSIZ_ILACLAR" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ECZ_GECIMSIZ_ILAC_NO"')),
    "ACIKLAMA" character varying(255),
    "GECIMSIZ_URUN_BARKODU" character varying(13) NOT NULL,
    "SINIRLAMA_TURU" integer NOT NULL,
    "URUN_BARKODU" character varying(13) NOT NULL,
    CONSTRAINT "PK_ECZ_GECIMSIZ_ILACLAR" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ECZ_IHALE_URUN_TANIMLARI" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ECZ_IHALE_URUN_TANIMLARI_ID"')),
    "ANALIZ_GRUBU" character varying(1),
    "DONEMSEL_URUN" character varying(1),
    "IHALE_HAZIRLIKTA_HESAPLAMA" character varying(1),
    "KRITIK_MIKTAR" real,
    "MAKSIMUM_MIKTAR" real,
    "MINIMUM_MIKTAR" real,
    "SEVIYE_RAPORUNDA_HESAPLAMA" character varying(1),
    "SUT_KODU" character varying(20),
    "URUN_IHALE_ADI" character varying(250) NOT NULL,
    "URUN_TURU" integer,
    CONSTRAINT "PK_ECZ_IHALE_URUN_TANIMLARI" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ECZ_MUADIL_TANIM" (
    "URUN_SIRANO" integer NOT NULL,
    "MUADIL_GRUBU" integer NOT NULL,
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    CONSTRAINT "PK_ECZ_MUADIL_TANIM" PRIMARY KEY ("MUADIL_GRUBU", "URUN_SIRANO")
);

CREATE TABLE IF NOT EXISTS "ECZ_URUN_BASKA_KURUM" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ECZ_URUN_BASKAKURUM_SIRANO"')),
    "BUTCE_TURU" character varying(1),
    "DEPO_NO" numeric,
    "FIS_ID" integer,
    "GIRIS_DETAY_NO" numeric,
    "MIKTAR" real,
    "YIL" integer,
    CONSTRAINT "SYS_C0013347" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ECZ_URUN_CIKIS" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ECZ_URUN_CIKIS_NO"')),
    "BUTCE_TURU" character varying(1),
    "DEPO_NO" integer,
    "FIS_ID" integer,
    "GENEL_NO" numeric,
    "GIRIS_DETAY_NO" numeric,
    "MIKTAR" real,
    "URUN_KODU" integer,
    "YIL" integer,
    "MUADIL_KODU" numeric,
    CONSTRAINT "SYS_C0014478" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ECZ_URUN_DOZ_BILGISI" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ECZ_URUN_DOZ_BILGISI_ID"')),
    "DOZ" real NOT NULL,
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer NOT NULL,
    "KRITER1" real,
    "KRITER2" real,
    "OTURUM_KODU" integer,
    "SABIT_KURUM_ID" integer,
    "TUR" integer NOT NULL,
    "URUN_KODU" integer NOT NULL,
    CONSTRAINT "ECZ_URUN_DOZ_BILGISI_PK" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ECZ_URUN_GIRIS" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ECZ_URUN_GIRIS_NO"')),
    "BIRIM_ADETI" integer,
    "BIRIM_FIYATI" real,
    "DEPO_NO" integer,
    "GENEL_NO" integer,
    "GIRIS_MIKTARI" real,
    "ISKONTO" integer,
    "KAYIT_TARIHI" timestamp without time zone,
    "KDV_ORANI" integer,
    "URUN_KODU" integer,
    "YIL" integer,
    "BARKOD_NO" character varying(50),
    CONSTRAINT "SYS_C0014519" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ECZ_URUN_GIRIS_GENEL" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ECZ_GENELGIRIS_NO"')),
    "DEPO_NO" integer,
    "GELDIGI_FASIL" character varying(40),
    "KIMLIK_NO" integer,
    "PROTOKOL_NO" integer,
    "YAT_POL" character varying(1),
    "YIL" integer,
    CONSTRAINT "SYS_C0013621" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ECZ_URUN_GIRIS_KAREKOD" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ECZ_URUN_GIRIS_KAREKOD_ID"')),
    "BARKOD" text,
    "SERI_NO" text,
    "SON_KULLANMA_TARIHI" timestamp without time zone NOT NULL,
    "PARTI_NO" text,
    "GIRIS_DETAY_NO" numeric NOT NULL,
    "ITS_DETAY_NO" numeric,
    "CIKIS_TUR" integer,
    "CIKIS_TUR_ID" numeric,
    "KULLANILDI" text,
    CONSTRAINT "PK_ECZ_URUN_GIRIS_KAREKOD" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ECZ_URUN_ICD10" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ECZ_URUN_ICD10_ID"')),
    "TANI_SIRA_NO" integer NOT NULL,
    "URUN_SIRA_NO" integer NOT NULL,
    CONSTRAINT "PK_ECZ_URUN_ICD10" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ECZ_URUN_IMHA" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ECZ_URUN_IMHA_SIRANO"')),
    "AYNIYAT_MAKBUZ_NO" character varying(15),
    "BIRIM_FIYATI" real,
    "BUTCE_TURU" character varying(1),
    "DEPO_NO" numeric,
    "DEVIR_CIKIS_TURU" character varying(20),
    "DONER_FIS_NO" integer,
    "FIS_ID" integer,
    "GENEL_FIS_NO" integer,
    "GIRIS_DETAY_NO" numeric,
    "IMHA_NO" integer,
    "IMHA_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "KRMDINSDATE" timestamp without time zone,
    "KRMDINSOTURUMID" integer,
    "KRMDLASTUPDATE" timestamp without time zone,
    "KRMDLASTUPOTURUMID" integer,
    "KRMDVERSIYON" integer,
    "MIKTAR" real,
    "MUADIL_KODU" integer,
    "OTURUM_KODU" integer,
    "STOK_HAREKET_ID" character varying(15),
    "URUN_KODU" integer,
    "YIL" integer,
    CONSTRAINT "SYS_C00489479" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ECZ_URUN_KAYIT" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ECZ_URUN_NO"')),
    "BARKOD_NO" character varying(25),
    "ETKEN_MADDE" character varying(120),
    "GELIR_KODU" integer,
    "MAXIM_DOZ" real,
    "MINIM_SURE" integer,
    "UBB_BARKOD_NO" character varying(25),
    "URUN_ADI" character varying(90),
    "URUN_KODU" character varying(8),
    "ARTAN_STOK_FATURA_EDILSIN" character varying(1),
    "REZIDU_ILAC" character varying(1),
    "ONAYLI_BITIS" character varying(1),
    "BIRIM_ADETI" real,
    "RECETE_TURU" integer,
    "SOGUK_ZINCIRE_TABI" character varying(1),
    "KISISEL_KORUYUCU_EKIPMAN" character varying(1),
    "IHALE_URUN_TANIM_SIRANO" numeric,
    "BIRIMI" character varying(10),
    "ESDEGER_URUN_GRUBU" character varying(20),
    "ESDEGERINI_VER" character varying(1),
    "URUN_UYARILARI" character varying(250),
    "UYUSTURUCU" character varying(1),
    "ATIK_DEPOYA_ATILABILIR" character varying(1),
    "SUT_KODU" character varying(8),
    "TIBBI_MALZEME_KAYIT_ID" numeric,
    "TEK_SEFERLIK_MIKTAR" numeric,
    "YUKSEK_RISKLI_ILAC" character varying(1),
    "HASTAYA_DUSMESIN" character varying(1),
    "CINSIYET" integer,
    "GEBELIKTE_KULLANILMAZ" character varying(1),
    "EMZIRIRKEN_KULLANILMAZ" character varying(1),
    "DAR_TERAPOTIK" character varying(1),
    "ISIKTAN_ETKILENIR" character varying(1),
    "BESIN_ETKILESIM_NO" integer,
    "ANTIBIYOTIK" text,
    "ANTIBIYOTIK_UYARI_GUN" integer,
    "EHU_ONAYI" integer,
    "PROFILAKSIDE_UYGULANABILIR" character varying(1),
    "KULLANIM_SEKLI" integer,
    "KULLANIM_AC_TOK" integer,
    "HASTA_BAZLI_MALZEME" character varying(1),
    "HAMILE_KRITER" integer,
    "DOKTOR_RAPORU" character varying(1),
    "AKIS_HIZI_GIRILEBILIR" character varying(1),
    "TPN_AMBALAJ_MIKTARI" real,
    "GOZ_BILGISI_GIRILEBILIR" character varying(1),
    "KURUL_RAPORU" character varying(1),
    "PAKET_KATLARI_OLARAK_ISTE" character varying(1),
    "SATIS_FIYATI" real,
    "GRUP_KODU" character varying(5),
    "GRUP_ADI" character varying(30),
    "UNITE" character varying(10),
    "QR_KOD_ZORUNLU" character varying(1),
    CONSTRAINT "SYS_C0013446" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ECZ_URUN_KAYIT_AYAR" (
    "SABIT_KURUM_ID" integer NOT NULL,
    "URUN_KODU" integer NOT NULL,
    "ESDEGERINI_VER" character varying(1),
    "ONAYLI_BITIS" character varying(1),
    CONSTRAINT "ECZ_URUN_KAYIT_AYAR_PK" PRIMARY KEY ("URUN_KODU", "SABIT_KURUM_ID")
);

CREATE TABLE IF NOT EXISTS "ECZ_URUN_MUADILLER" (
    "URUN_SIRANO" integer NOT NULL,
    "MUADIL_SIRANO" integer NOT NULL,
    CONSTRAINT "PK_ECZ_URUN_MUADILLER" PRIMARY KEY ("URUN_SIRANO", "MUADIL_SIRANO")
);

CREATE TABLE IF NOT EXISTS "ECZ_URUN_SERVIS_YASAKLAMA" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ECZ_URUN_SERVIS_YASAKLAMA_ID"')),
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "STOK_KODU" integer,
    "URUN_KODU" integer,
    CONSTRAINT "SYS_C00500042" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "EHU_GEREKCE" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"EHU_GEREKCE_ID"')),
    "ANTIBIYOTIK_KULLANIM_AMACI" integer,
    "HEDEFLENEN_ENFEKSIYON" integer,
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "KONSULTE_SIRANO" integer,
    "ONKAYIT_SIRANO" integer,
    "ORDER_UYGULAMA_NO" integer,
    "OTURUM_KODU" integer,
    "PLANLANAN_TEDAVI_SURESI" integer,
    "RECETE_NO" integer,
    CONSTRAINT "PK_EHU_GEREKCE" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "EHU_ONAY_TAKIP" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"EHU_ONAY_TAKIP_SIRANO"')),
    "DURDURAN" integer,
    "DURDURMA_TARIHI" timestamp without time zone,
    "ILAC_KODU" integer,
    "ISLEM_YAPAN" integer,
    "KAC_SAAT_SONRA_ONAY_GEREKLI" integer,
    "KAYIT_TARIHI" timestamp without time zone,
    "KONSULTE_SIRANO" integer,
    "ONKAYIT_SIRANO" integer,
    "ORDER_UYGULAMA_AYRINTI_SIRANO" integer,
    "RECETE_AYRINTI_NO" integer,
    "RED_TARIHI" timestamp without time zone,
    "REDDEDEN" integer,
    CONSTRAINT "PK_EHU_ONAY_TAKIP" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ETKIN_MADDE_ALERJI" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ETKIN_MADDE_ALERJI_ID"')),
    "ACIKLAMA" character varying(250),
    "BELIRTILER" integer,
    "DOKTOR" integer,
    "ETKIN_MADDE_ADI" character varying(100),
    "ETKIN_MADDE_KODU" character varying(15),
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "KIMLIK_NO" integer,
    "OTURUM_KODU" integer,
    CONSTRAINT "PK_ETKIN_MADDE_ALERJI" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "FATURA_ILAC" (
    "BARKOD_NO" character varying(50) NOT NULL,
    "ILAC_ADI" character varying(1000),
    "KAREKOD_AKTIF" integer,
    "HASAKTIFPASIF" text,
    CONSTRAINT "PK_FATURA_ILAC" PRIMARY KEY ("BARKOD_NO")
);

CREATE TABLE IF NOT EXISTS "HIZMET_GRUBU" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"KALEMGRUP_SIRANO"')),
    "GRUP_ADI" character varying(150),
    "GRUP_KODU" character varying(15),
    "UST_GRUP_KODU" character varying(15),
    CONSTRAINT "PK_HIZMET_GRUBU" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "HIZMET_KALEMI" (
    "SIRANO" integer NOT NULL DEFAULT (nextval('"KALEM_SIRANO"')),
    "GELIR_KODU" integer,
    "GRUP_KODU" character varying(15),
    "KOD_ARA" character varying(25),
    "TETKIK_ISMI" character varying(1000),
    "GOSTER" integer,
    CONSTRAINT "PK_HIZMETKALEMI" PRIMARY KEY ("SIRANO")
);

CREATE TABLE IF NOT EXISTS "ICD_10" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ICD_10_SIRANO"')),
    "ACIKLAMA" character varying(280) NOT NULL,
    "KOD" character varying(10) NOT NULL,
    CONSTRAINT "PK_ICD10" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ILAC_ALERJI" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ILAC_ALERJI_ID"')),
    "ACIKLAMA" character varying(250),
    "BARKOD_NO" character varying(15),
    "BELIRTILER" integer,
    "DOKTOR" integer,
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "KIMLIK_NO" integer,
    "OTURUM_KODU" integer,
    CONSTRAINT "PK_ILAC_ALERJI" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ILAC_BESIN_ETKILESIM" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ILAC_BESIN_ETKILESIM_SIRANO"')),
    "BESIN" character varying(255) NOT NULL,
    "ETKILESIM" character varying(500) NOT NULL,
    "ILAC" character varying(50) NOT NULL,
    CONSTRAINT "PK_ILAC_BESIN_ETKILESIM" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ILAC_RAPOR_TAKIP" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ILAC_RAPOR_TAKIP_ID"')),
    "KIMLIK_NO" integer,
    "ETKEN_MADDE" text,
    "ETKEN_MADDE_KODU" text,
    "RAPOR_TAKIP_NO" integer,
    "RAPOR_TARIHI" timestamp without time zone,
    "SON_GECERLILIK_TARIHI" timestamp without time zone,
    "ACIKLAMA" character varying(250),
    "ISLEM_TARIHI" timestamp without time zone,
    "OTURUM_KODU" integer,
    "ISLEM_YAPAN" integer,
    "RAPOR_ACIKLAMA" text,
    "DOZ1" integer,
    "DOZ2" integer,
    "DOZ_BIRIM" text,
    CONSTRAINT "PK_ILAC_RAPOR_TAKIP" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "KIMLIK_BILGILERI" (
    "KIMLIK_NO" integer NOT NULL DEFAULT (nextval('"KIMLIK_NO"')),
    "CINSIYET" character varying(1) NOT NULL,
    "DOGUM_TARIHI" timestamp without time zone,
    "HASTA_ADI" character varying(60) NOT NULL,
    "SOYADI" character varying(60) NOT NULL,
    "TCKIMLIK_NO" character varying(12),
    CONSTRAINT "PK_KIMLIKBILGILERI" PRIMARY KEY ("KIMLIK_NO")
);

CREATE TABLE IF NOT EXISTS "KIMLIK_OZEL" (
    "KIMLIK_NO" integer GENERATED BY DEFAULT AS IDENTITY,
    "HASTA_FOTO" bytea,
    CONSTRAINT "PK_KIMLIKOZEL" PRIMARY KEY ("KIMLIK_NO")
);

CREATE TABLE IF NOT EXISTS "KONSULTE_BILGI" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"KONSULTE_BILGI_SIRANO"')),
    "ORDER_UYGULAMA_SIRANO" integer,
    "MUA_TARIH_SAAT" timestamp without time zone,
    "YUKLENEN_SIRANO" integer,
    "ISTEM_SEBEBI" character varying(4000),
    "KONS_MUA_BULGULARI" character varying(4000),
    "KONS_MUA_OZETI" character varying(4000),
    "ISTEYEN_ONKAYIT_SIRANO" integer,
    "ISTENEN_ONKAYIT_SIRANO" integer,
    "GELME_TARIHI" timestamp without time zone,
    "CAGIRMA_TARIHI" timestamp without time zone,
    "KONSULTE_TURU" integer,
    "KIMLIK_NO" integer,
    "KONSULTE_EDILEN_DR" integer,
    "OTURUM_KODU" integer,
    "ISLEM_YAPAN" integer,
    "ISLEM_TARIHI" timestamp without time zone,
    "SERVIS_KODU" integer,
    "KONSULTE_EDEN_BRANS" integer,
    "KONSULTE_EDEN_DOKTOR" integer,
    CONSTRAINT "PK_KONSULTE_BILGI" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "KONSULTE_ENGELLI_BRANSLAR" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"KONSULTE_ENGELLI_BRANSLAR_ID"')),
    "SERVIS_SIRANO" integer NOT NULL,
    "ENGELLI_SERVIS_SIRANO" integer NOT NULL,
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer NOT NULL,
    CONSTRAINT "PKKONSULTE_ENGELLIBRANSLAR" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "KURUMLAR" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"KURUM_SIRANO"')),
    "GRUP_KODU" integer,
    "KURUM_KODU" integer,
    "KURUM_ADI" text,
    "EFATURA_GRUBU" text NOT NULL,
    CONSTRAINT "PK_KURUMLAR" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "MUADIL" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"MUADIL_SIRANO"')),
    "BASLANGIC_TARIH" timestamp without time zone,
    "SABIT_KURUM_ID" integer,
    "URUN_SIRA" integer,
    "URUN_GIRIS_SIRANO" integer,
    "SATIS_FIYATI" real,
    "YUKLENEN_HIZMET_TURU" integer,
    "GelirKodu" integer NOT NULL,
    CONSTRAINT "PK_MUADIL" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ORDER_SABLON" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ORDER_SABLON_ID"')),
    "ACIKLAMA" character varying(255),
    "AKTIF" integer,
    "DOKTOR" integer,
    "GOSTERIM_SEKLI" integer,
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "OTURUM_KODU" integer,
    "TANIM" character varying(100) NOT NULL,
    CONSTRAINT "PK_ORDER_SABLON" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ORDER_SABLON_DETAY" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ORDER_SABLON_DETAY_ID"')),
    "ACIKLAMA" character varying(100),
    "ACTOK" integer,
    "BITECEGI_SURE" timestamp without time zone,
    "CV_ORDER" character varying(1),
    "DAKIKADA_GIDECEK_MIKTAR" integer,
    "DEPO_NO" integer,
    "DOZ_ZAMAN_ARALIGI" integer,
    "DOZ_ZAMAN_TUR" integer,
    "GIDECEKDOZ" real,
    "GIDECEKDOZBIRIM" character varying(10),
    "GIRILENAMBALAJMIKTARI" real,
    "GIRILENAMBALAJSAATI" integer,
    "GOZ_BILGISI" integer,
    "HIZMET_KODU" integer NOT NULL,
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "KULLANIM_SEKLI" integer,
    "KUTU" integer,
    "LUZUMU_HALINDE" character varying(1),
    "MAI_DURUMU" integer,
    "ORDER_TURU" integer,
    "OTURUM_KODU" integer,
    "SAATLER" character varying(61),
    "SERVIS_STOK_SIRANO" integer,
    "SONRAKI_GUNE_AT" integer,
    "TEDAVI_ZAMANI_GECTI_YAP" integer,
    "UST_ID" integer NOT NULL,
    "USTSABLONDETAYID" integer,
    "V1" integer,
    "V2" real,
    CONSTRAINT "PK_ORDER_SABLON_DETAY" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ORDER_UYGULAMA_AYRINTI" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ORDER_UYGULAMA_AYRINTI_SIRANO"')),
    "DURUMU" integer,
    "ORDERHIZMET_SIRANO" integer,
    "PLANLAMA_SAATI" timestamp without time zone,
    "RECETE_NO" integer,
    "STOK_KODU" integer,
    "UYGULAMA_SAATI" timestamp without time zone,
    "YUKLENEN_SIRANO" integer,
    "SONUC" character varying(20),
    "UYGULAYAN" numeric,
    "FIZIKI_UYGULAMA" integer,
    CONSTRAINT "PK_ORDER_UYGULAMA_AYRINTI" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ORDER_UYGULAMA_BILGI" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ORDER_UYGULAMA_BILGI_ID"')),
    "BILGI" text,
    "ISLEM_TARIHI" timestamp without time zone,
    "TUR" integer,
    "UST_ID" integer,
    CONSTRAINT "PK_ORDER_UYGULAMA_BILGI" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ORDER_UYGULAMA_HAREKET" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ORDER_UYGULAMA_HAREKET_ID"')),
    "ACIKLAMA" character varying(255),
    "IPTAL_EDEN" integer,
    "IPTAL_TARIHI" timestamp without time zone,
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "ORDER_UYGULAMA_NO" integer NOT NULL,
    "OTURUM_KODU" integer,
    "TUR" integer,
    CONSTRAINT "PKORDER_UYGULAMA_HRK" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "PER_TATILLER" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"PER_TATILLER_SIRANO"')),
    "TARIH" timestamp without time zone,
    "TATIL_TURU" integer,
    "ACIKLAMA" character varying(100),
    CONSTRAINT "PK_PER_TATILLER" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "RECETE" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"RECETE_SIRANO"')),
    "DOKTOR" integer,
    "KAYIT_TARIHI" timestamp without time zone,
    "KIMLIK_NO" integer,
    "POL_SER" integer,
    "POL_SER_ALT" integer,
    "PROTOKOL_NO" integer,
    "TURU" integer,
    "YAT_POL" character varying(1),
    "KAYIT_SIRANO" integer,
    "ISTEM_YAPAN" numeric,
    "RECETE_TURU" integer,
    "RECETE_TURU_ALT" integer,
    "RECETENOTU" character varying(1000),
    "KESINLESTIRME_TARIHI" timestamp without time zone,
    "ILACMALZEME" integer,
    CONSTRAINT "PK_RECETE" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "RECETE_AYRINTI" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"RECETE_AYRINTI_SIRANO"')),
    "ACIKLAMA" character varying(250),
    "ACTOK" integer,
    "AMELIYAT_SONRASI_ORDER" character varying(1),
    "CV_ORDER" character varying(1),
    "DEPO_NO" integer,
    "DOZ_ZAMAN_ARALIGI" integer,
    "DOZ_ZAMAN_TUR" integer,
    "DURUMU" integer,
    "GIDECEKDOZ" real,
    "GIDECEKDOZBIRIM" character varying(10),
    "GIRILENAMBALAJMIKTARI" real,
    "GIRILENAMBALAJSAATI" numeric,
    "GUNHAFTAAY" integer,
    "ILAC_KODU" integer,
    "ISLEM_YAPAN" integer,
    "ISTEM_NO" integer,
    "ISTEM_YAPAN" numeric,
    "ISTEM_YAPILDI" integer,
    "ISTEM_YAPILSIN" character varying(1),
    "KAYIT_TARIHI" timestamp without time zone,
    "KULLANIM_SEKLI" integer,
    "LUZUMU_HALINDE" character varying(1),
    "ONAYLI_BITIS" character varying(1),
    "ORDER_TURU" integer,
    "RECETE_NO" integer,
    "SERVIS_STOK_SIRANO" integer,
    "SONRADAN_EKLENEN" integer,
    "TURU" integer,
    "USTRECETEAYRINTINO" integer,
    "V1" integer,
    "V2" real,
    "STOKTAN_UYGULANACAK" character varying(1),
    "STOK_KODU" integer,
    "GERI_IADE" integer,
    "UYGULANDI" integer,
    "DURUMDEGISTIRMENOTU" character varying(250),
    "KUTU" integer,
    "BITECEGI_SURE" timestamp without time zone,
    "DAKIKADA_GIDECEK_MIKTAR" numeric,
    "ANTIBIYOTIK_TEDAVI_TURU" integer,
    "GOZ_BILGISI" integer,
    "SERUMLA_BIRLIKTE" character varying(1),
    "BITTI" character varying(1),
    CONSTRAINT "PK_RECETEAYRINTI" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "RECETE_AYRINTI_ONAY" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"RECETE_AYRINTI_ONAY_ID"')),
    "ACIKLAMA" character varying(255),
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "ONAY" integer,
    "OTURUM_KODU" integer,
    "RECETE_AYRINTI_NO" integer NOT NULL,
    "TUR" integer,
    CONSTRAINT "PK_RECETE_AYRINTI_ONAY" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "RECETE_BILGILERI" (
    "RECETE_AYRINTI_NO" integer GENERATED BY DEFAULT AS IDENTITY,
    "ACIKLAMA" character varying(255),
    "MOR_RECETE_SERINO" character varying(20),
    "RECETE_SERINO" character varying(20) NOT NULL,
    "RECETE_TURU" integer NOT NULL,
    "TESHIS" integer,
    CONSTRAINT "PK_RECETE_BILGILERI" PRIMARY KEY ("RECETE_AYRINTI_NO")
);

CREATE TABLE IF NOT EXISTS "SABITLER" (
    "SIRA_NO" numeric NOT NULL DEFAULT (nextval('"SABITLER_SIRANO"')),
    "SABIT_KURUM_ID" numeric NOT NULL,
    "TC_USERID" text,
    "TC_PWD" text,
    "TC_APIKEY" text,
    "TC_SECRET" text,
    "TC_AUTHOR" character varying(11),
    "SAGLIKTESISKODU" character varying(10),
    "GUNLUKPOLADEDI" integer,
    "KURUM_ADI" character varying(4000),
    "KURUM_KODU" character varying(10),
    "KURUM_KISALTMA" character varying(100),
    "KURUM_IL" numeric,
    "KURUM_ILCE" numeric,
    "KONSULTASYON_KOD" numeric,
    "GECE_HIZMET_KODU_ICAPCI" numeric,
    "GECE_HIZMET_KODU" numeric,
    "MESAI_BASLANGIC" character varying(5),
    "MESAI_BITIS" character varying(5),
    "ILACRAPOR_HIZMETKODU" integer,
    "EFATURASOZLESMENO" character varying(10),
    "EFATURASOZLESMETURU" character varying(3),
    "SKRS_KURUM_KODU" numeric NOT NULL,
    "LOKAL_GUNCELLEME_ADRES" character varying(50),
    "SMTP_KULLAN" character varying(1),
    "SMTP_SERVER" character varying(50),
    "SMTP_PORT" integer,
    "SMTP_SSL_KULLAN" character varying(1),
    "MAIL_KULLANICI_ADI" character varying(50),
    "MAIL_SIFRE" character varying(20),
    "MAIL_GORUNENAD" character varying(50),
    "KURUM_DEGISME_TARIHI" timestamp without time zone,
    "VARSAYILAN_KURUM_ID" numeric,
    "PROVIZYON_SERVER" character varying(75),
    "SAGLIKNET_AUTHOR" character varying(20),
    "SAGLIKNET_PASSWORD" character varying(20),
    "SAGLIKNET_SERVER" character varying(75),
    "SAGLIKNET2_SERVER" character varying(100),
    "SAGLIKNET_USERID" character varying(20),
    "TESISTURU" character varying(5),
    "DRG_HASTANE_KODU" character varying(20),
    "BASHEKIM" character varying(40),
    "BASHEKIM_UNVANI" character varying(100),
    "MUDUR" character varying(40),
    "MUDUR_UNVANI" character varying(15),
    "FATPOL_ICMAL_KALDIR" character varying(1),
    "FATYAT_ICMAL_KALDIR" character varying(1),
    "SAYMANLIK" character varying(40),
    "SAYMAN_UNVANI" character varying(15),
    "SAYMANVEKILI" character varying(40),
    "BANKA_ADI" character varying(40),
    "TAHAKKUK_MEMURU" character varying(40),
    "TAHAKKUK_MEMURU_UNVANI" character varying(100),
    "ODEME_MEMUR_ADI" character varying(40),
    "ODEME_MEMUR_UNVANI" character varying(20),
    "VERGI_NO" character varying(40),
    "SINIF_KODU" character varying(3),
    "KURUM_OZELKOD" character varying(20),
    "IBAN_NO" character varying(50),
    "SAYMAN" character varying(40),
    "KURUL_BASKANI" character varying(40),
    "BASHEKIM_VEKILI" character varying(40),
    "KURUL_BASKAN_UNVANI" character varying(15),
    "BASHEKIM_DIP_NO" character varying(10),
    "BASHEKIM_TESCIL_NO" character varying(10),
    "VERGI_DAIRESI" character varying(200),
    "MHRS_SERVER" character varying(100),
    "MESLEK_HASTALIGI_HIZMETI" numeric,
    "KONSULTASYON_YATAN" numeric,
    "KONSULTASYON_ACIL" numeric,
    "KONSULTASYON_BAS_HAS_GEL" numeric,
    "KURUM_UST" character varying(500),
    "B_YARDIMCI" character varying(40),
    "B_YARDIMCI_UNVANI" character varying(15),
    "VEZNEDAR" character varying(40),
    "AYNIYATSAYMANI" character varying(40),
    "BANKA_HESAP" character varying(22),
    "AVUKAT_ADI" character varying(50),
    "AVUKAT_UNVANI" character varying(25),
    "KURUM_TELNO" character varying(15),
    "KURUM_FAXNO" character varying(15),
    "ICRA_DAIRESI" character varying(30),
    "MKYS_URL" character varying(200),
    "MKYS_USERID" character varying(15),
    "MKYS_PASSWORD" character varying(15),
    "KURUM_MKYS_BIRIM_ID" integer,
    "AHBYS_KURUM_KODU" numeric,
    "ANLASMALIKURUMPOLSERALT" numeric,
    "ENJ_POLSERALT" numeric,
    "INT_GUNCELLEME_ADRES" character varying(50),
    "KART_SERVER_IP" character varying(20),
    "YUVARLAMAHANE" integer,
    "BIRIM_TEXT" character varying(5),
    "KUSURAT_HANE" integer,
    "KDV_ORANI" integer,
    "HEKIMLIK_KATSAYI" integer,
    "POL_BARKOD_ADET" integer,
    "YAT_BARKOD_ADET" integer,
    "FATURASI_BASILMAYAN_TAKIP_GUN" integer,
    "TEBLIGAT_UYARI_ZAMANI" integer,
    "ACIL_BAS_BITIS" character varying(5),
    "RANDEVU_ASIM_SURESI" numeric,
    "ANESTEZI_MUAYENE_KODU" numeric,
    "EFATURASIFRE" character varying(10),
    "VARSAYILAN_UYELIK_ID" numeric,
    "MUA_EKPUAN_HIZ_0_24" integer,
    "MUA_EKPUAN_HIZ_25_6" integer,
    "MUA_EKPUAN_HIZ_65_USTU" integer,
    "RAPOR_BASLIK" character varying(50),
    CONSTRAINT "PK_SABITLER" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "SERVIS_STOK" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"SERVISSTOK_SIRANO"')),
    "ALT_STOK_ADI" character varying(30),
    "AYNIYAT_ECZANE" integer,
    "BINA_NO" integer,
    "COZUMID" numeric,
    "ESKI_SIRANO" integer,
    "GOSTER" integer,
    "KAT_ID" integer,
    "KRMDINSDATE" timestamp without time zone,
    "KRMDINSOTURUMID" integer,
    "KRMDLASTUPDATE" timestamp without time zone,
    "KRMDLASTUPOTURUMID" integer,
    "MKYS_BIRIM_ID" integer,
    "NAKILLERI_ONAYSIZ_AKTAR" character varying(1),
    "OZEL_SERVIS" character varying(1),
    "SABIT_KURUM_ID" integer,
    "SERVIS" character varying(1),
    "SORUMLU_DOKTOR" integer,
    "SORUMLU_HEMSIRE" integer,
    "STOK_ADI" integer,
    "STOK_TURU" integer,
    "TUKETIM_TURU" integer,
    CONSTRAINT "PK_SERVISSTOK" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "SERVIS_STOK_FIS" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"SERVIS_STOK_FIS_SIRANO"')),
    "ACIKLAMA" character varying(250),
    "GIRIS_CIKIS" character varying(1),
    "IMHA_TURU" integer,
    "ISLEM_TURU" integer,
    "ISLEM_YAPAN" integer,
    "KRMDINSDATE" timestamp without time zone,
    "KRMDINSOTURUMID" integer,
    "KRMDLASTUPDATE" timestamp without time zone,
    "KRMDLASTUPOTURUMID" integer,
    "KRMDVERSIYON" integer,
    "ONKAYIT_SIRANO" integer,
    "OTURUM_KODU" integer,
    "SERVIS" integer,
    "STOK_KODU" integer,
    "SUREC_BIRIM_SIRANO" integer,
    "TARIH" timestamp without time zone,
    "TUKETEN_PERSONEL_TC" character varying(11),
    CONSTRAINT "PK_SERVIS_STOK_FIS" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "SERVIS_STOK_GIRIS_CIKIS" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"SERVIS_STOK_GIRIS_CIKIS_NO"')),
    "AKTIF" integer,
    "DEVIR_GIRIS_CIKIS" character varying(1),
    "FIS_NO" integer,
    "GIRIS_DETAY_NO" integer,
    "HAREKET_TURU" integer,
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "LD_SIRANO" integer,
    "LDA_SIRANO" integer,
    "MIKTAR" real,
    "NAKIL_AYRINTI_NO" integer,
    "ORDER_AYRINTI_NO" integer,
    "ORDER_AYRINTI_NO_SABIT" integer,
    "ORDER_UYGULAMA_NO" integer,
    "OTURUM_KODU" integer,
    "QR_BARKOD" character varying(14),
    "QR_MIAT" timestamp without time zone,
    "QR_PARTI_NO" character varying(20),
    "QR_SERI_NO" character varying(20),
    "SON_KULLANMA_TARIHI" timestamp without time zone,
    "ST_YED" integer,
    "STOK_ALT_KODU" integer,
    "STOK_TAKIP_SIRANO" integer,
    "URUN_CIKIS_NO" numeric,
    "YUKLENEN_SIRANO" numeric,
    CONSTRAINT "SYS_C0013484" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "SKRSSABITLER" (
    "SBRS_SISTEM_NO" integer NOT NULL,
    "KODU" integer NOT NULL,
    "AKTIF" integer NOT NULL,
    "ALAN_ADI" character varying(500) NOT NULL,
    "GOSTERIM_SIRASI" integer,
    "KOD_TIPI_ADI" character varying(250),
    CONSTRAINT "PK_SKRSSABITLER" PRIMARY KEY ("SBRS_SISTEM_NO", "KODU")
);

CREATE TABLE IF NOT EXISTS "STOK_TAKIP" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"STOKTAKIP_SIRANO"')),
    "AYNIYAT_ECZANE" integer,
    "BIRIM_ADETI" integer,
    "ESKI_URUN_KAYIT" numeric,
    "ILAC_KODU" integer,
    "KRITIK_MIKTAR" integer,
    "MAX_MIKTAR" bigint,
    "MIN_MIKTAR" integer,
    "RAF_BILGISI" character varying(50),
    "SABIT_KURUM_ID" integer,
    "STOK_ALT_KODU" integer,
    "STOK_KODU" integer,
    "STOK_MIKTAR" numeric,
    "VERILEN" integer,
    CONSTRAINT "PK_STOKTAKIP" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "STOK_YETKI" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"STOKYETKI_SIRANO"')),
    "ALT_STOK_NO" integer,
    "ESKI_SIRANO" integer,
    "KRMDINSDATE" timestamp without time zone,
    "KRMDINSOTURUMID" integer,
    "KRMDLASTUPDATE" timestamp without time zone,
    "KRMDLASTUPOTURUMID" integer,
    "KULLANICI" integer,
    "SABIT_KURUM_ID" integer,
    "STOK_NO" integer,
    CONSTRAINT "PK_STOKYETKI" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "TABELA" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"TABELA_ID"')),
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "KESINLESTIRME_TARIHI" timestamp without time zone,
    "ONKAYIT_SIRANO" integer NOT NULL,
    "TARIH" timestamp without time zone,
    "IPTAL_TARIHI" timestamp without time zone,
    "IPTAL_ACIKLAMA" character varying(250),
    CONSTRAINT "PK_TABELA" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "TABELA_HIZMETLER" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"TABELA_HIZMETLER_ID"')),
    "ACIKLAMA" character varying(250),
    "ADET" integer NOT NULL,
    "HIZMET_ID" integer NOT NULL,
    "ISLEM_TARIHI" timestamp without time zone NOT NULL,
    "ISLEM_YAPAN" integer NOT NULL,
    "SONRADAN_EKLENEN" integer,
    "TUR" integer NOT NULL,
    "UST_ID" integer NOT NULL,
    CONSTRAINT "PK_TABELA_HIZMETLER" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "TABELA_ISLEMLER" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"TABELA_ISLEMLER_ID"')),
    "ACIKLAMA" character varying(250),
    "DEGER" integer,
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_TURU" integer,
    "ISLEM_YAPAN" integer,
    "KRMDINSDATE" timestamp without time zone,
    "KRMDINSOTURUMID" integer,
    "KRMDLASTUPDATE" timestamp without time zone,
    "KRMDLASTUPOTURUMID" integer,
    "KRMDVERSIYON" integer,
    "OTURUM_KODU" integer,
    "SONRADAN_EKLENEN" integer,
    "UST_ID" integer NOT NULL,
    CONSTRAINT "PK_TABELA_ISLEMLER" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "TABELA_ORDER" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"TABELA_ORDER_ID"')),
    "AC_TOK" integer,
    "ACIKLAMA" character varying(250),
    "BARKOD_NO" character varying(14),
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "KULLANIM_SEKLI" integer,
    "ORDER_TURU" integer,
    "OTURUM_KODU" integer,
    "SAAT" integer,
    "SONRADAN_EKLENEN" integer,
    "STOKTA_MEVCUT" character varying(1),
    "URUN_KODU" integer,
    "UST_ID" integer NOT NULL,
    "V1" integer,
    "V2" real,
    "YANINDA_GETIRDI" character varying(1),
    CONSTRAINT "PK_TABELA_ORDER" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "TABELA_SABLON" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"TABELA_SABLON_ID"')),
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "KRMDINSDATE" timestamp without time zone,
    "KRMDINSOTURUMID" integer,
    "KRMDLASTUPDATE" timestamp without time zone,
    "KRMDLASTUPOTURUMID" integer,
    "KRMDVERSIYON" integer,
    "OTURUM_KODU" integer,
    "SABLON_TANIMI" character varying(100),
    CONSTRAINT "PK_TABELA_SABLON_ID" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "TABELA_SABLON_ISLEMLER" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"TABELA_SABLON_ISLEM_ID"')),
    "ACIKLAMA" character varying(250),
    "DEGER" integer,
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_TURU" integer,
    "ISLEM_YAPAN" integer,
    "KRMDINSDATE" timestamp without time zone,
    "KRMDINSOTURUMID" integer,
    "KRMDLASTUPDATE" timestamp without time zone,
    "KRMDLASTUPOTURUMID" integer,
    "KRMDVERSIYON" integer,
    "OTURUM_KODU" integer,
    "SONRADAN_EKLENEN" integer,
    "UST_ID" integer NOT NULL,
    CONSTRAINT "PK_TABELA_SABLON_ISLEMLER" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "TABELA_SABLON_ORDER" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"TABELA_SABLON_ORDER_ID"')),
    "AC_TOK" integer,
    "ACIKLAMA" character varying(250),
    "BARKOD_NO" character varying(14),
    "ISLEM_TARIHI" timestamp without time zone,
    "ISLEM_YAPAN" integer,
    "KRMDINSDATE" timestamp without time zone,
    "KRMDINSOTURUMID" integer,
    "KRMDLASTUPDATE" timestamp without time zone,
    "KRMDLASTUPOTURUMID" integer,
    "KRMDVERSIYON" integer,
    "KULLANIM_SEKLI" integer,
    "ORDER_TURU" integer,
    "OTURUM_KODU" integer,
    "SAAT" integer,
    "SONRADAN_EKLENEN" integer,
    "STOKTA_MEVCUT" character varying(1),
    "URUN_KODU" integer,
    "UST_ID" integer NOT NULL,
    "V1" integer,
    "V2" real,
    "YANINDA_GETIRDI" character varying(1),
    CONSTRAINT "PK_TABELA_SABLON_ORDER" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "TANI_ONTANI" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"TANI_ONTANI_SIRANO"')),
    "ANA_EK_TANI" integer,
    "KAYIT_SIRANO" integer NOT NULL,
    "KIMLIK_NO" integer NOT NULL,
    "PROTOKOL_NO" integer NOT NULL,
    "TANI_ONTANI" integer NOT NULL,
    "TANI_TURU" integer,
    "YAT_POL" character varying(1) NOT NULL,
    CONSTRAINT "PK_TANIONTANI" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "TANIMLAMALAR" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"TANIMLAMALAR_SIRANO"')),
    "ACIKLAMA" character varying(4000),
    "GOSTER" integer,
    "GRUP" integer,
    "SABIT_KURUM_ID" integer,
    "KOD" character varying(10),
    CONSTRAINT "PK_TANIMLAMALAR" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "TOPLU_ISTEM" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"TOPLU_ISTEM_SIRANO"')),
    "ACIL" character varying(1),
    "DURUM" integer,
    "ECZANE_AYNIYAT" integer,
    "ESKI_SIRANO" integer,
    "ILAC_GRUBU" integer,
    "ISTEM_TARIHI" timestamp without time zone,
    "ISTEM_TURU" integer,
    "ISTEM_YAPAN" integer,
    "ISTEYEN_DOKTOR" integer,
    "KARSILAMA_TARIHI" timestamp without time zone,
    "KARSILAYAN" integer,
    "KILITLEYEN" integer,
    "KILITLI" character varying(1),
    "ONKAYIT_SIRANO" integer,
    "OTURUM_KODU" integer,
    "PROTOKOL_NO" integer,
    "SERVIS" integer,
    "SERVIS_URUN_GELDI_ONAYI" integer,
    "STOK_KODU" integer,
    "STOK_REZERVE_OLMASIN" character varying(1),
    "URUN_CIKIS_GENEL_NO" integer,
    "YAT_POL" character varying(1),
    "YAZDIRILDI" character varying(1),
    "YAZDIRMA_PARTI_NO" integer,
    CONSTRAINT "PK_TOPLUISTEM" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "TOPLU_ISTEM_AYRINTI" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"TOPLU_ISTEM_AYRINTI_SIRANO"')),
    "ADET" real,
    "DEPO_NO" integer,
    "DURUMU" integer,
    "ILAC_KODU" integer,
    "ISTEM_NO" integer,
    "SERVISI" integer,
    "STOK_KODU" integer,
    "ISLEM_YAPAN" integer,
    CONSTRAINT "PK_TOPLUISTEMAYRINTI" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "TPN_ORDER_AYRINTI" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"TPN_ORDER_AYRINTI_ID"')),
    "ILAC_KODU" integer,
    "MIKTAR" real,
    "RECETE_AYRINTI_NO" integer NOT NULL,
    "RECETE_NO" integer NOT NULL,
    "TUR" integer,
    CONSTRAINT "PK_TPNORDERAYRINTI" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "YATIS_POLIKLINIK" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"YATPOL_SIRANO"')),
    "KAYIT_TARIHI" timestamp without time zone NOT NULL,
    "KIMLIK_NO" integer NOT NULL,
    "ONKAYIT_SIRANO" numeric,
    "POL_SER" integer,
    "POL_SER_ALT" integer,
    "PROTOKOL_NO" integer NOT NULL,
    "SABIT_KURUM_ID" integer,
    "YAT_POL" character varying(1) NOT NULL,
    "FATURAACMATARIHI" timestamp without time zone,
    "CIKIS_TARIHI" timestamp without time zone,
    CONSTRAINT "PK_YATISPOLIKLINIK" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "YUKLENEN_HIZMETLER" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"YUKLENEN_SIRANO"')),
    "ADET" real NOT NULL,
    "DOKTOR_KODU" integer,
    "FIYAT" real NOT NULL,
    "GELIR_KODU" integer,
    "GRUP_KODU" integer,
    "HASTA_PAYI" real,
    "ISLEM_TARIHI" timestamp without time zone NOT NULL,
    "ISLEM_YAPAN" integer,
    "KURUM_HASTA" character varying(1) NOT NULL,
    "MUADIL_KODU" numeric,
    "ONKAYIT_SIRANO" integer,
    "PROTOKOL_NO" integer NOT NULL,
    "TETKIK_KODU" integer NOT NULL,
    "YAT_POL" character varying(1) NOT NULL,
    "ALIS_FIYATI" real,
    "URUN_GIRIS_SIRANO" numeric,
    "DS_PUAN" numeric,
    "I_DOKTOR_KODU" numeric,
    CONSTRAINT "PK_YUKLENENHIZMETLER" PRIMARY KEY ("SIRA_NO")
);

CREATE TABLE IF NOT EXISTS "ONKAYIT" (
    "SIRA_NO" integer NOT NULL DEFAULT (nextval('"ONKAYIT_SIRANO"')),
    "BINANO" integer,
    "CINSIYET" character varying(1),
    "DOKTOR" integer,
    "GELDI" integer NOT NULL,
    "KAYIT_TARIHI" timestamp without time zone NOT NULL,
    "DOSYA_ACMA_TARIH" timestamp without time zone,
    "KIMLIK_NO" integer NOT NULL,
    "POL_SER" integer NOT NULL,
    "POL_SER_ALT" integer NOT NULL,
    "PROTOKOL_NO" integer,
    "SABIT_KURUM_ID" integer,
    "YAT_POL" character varying(1),
    "YPROTOKOL_NO" integer,
    "DOSYA_KILITLE" integer,
    "CIKIS_TARIHI" timestamp without time zone,
    "CIKIS_DURUMU" integer,
    "DOGUM_TARIHI" timestamp without time zone,
    "YATTIGI_SERVIS" integer,
    "HASTA_HEMSIRESI" integer,
    "KURUM_KODU" integer,
    CONSTRAINT "PK_ONKAYIT" PRIMARY KEY ("SIRA_NO"),
    CONSTRAINT "FK_ONKAYIT_KURUMLAR_KURUM_KODU" FOREIGN KEY ("KURUM_KODU") REFERENCES "KURUMLAR" ("SIRA_NO")
);

-- Columns that InpatientContext maps on tables created by 01_hbys.sql.
ALTER TABLE "KULLANICI_UYELIK" ADD COLUMN IF NOT EXISTS "BITIS_ZAMANI" timestamp without time zone;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "ADLI_VAKA_FORMU_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "AMELIYAT_RANDEVU_IPTAL" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "AMLYT_NOT_MDHL_EDBLR" character varying(1);
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "ANDROID_DOKTOR_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "ANDROID_HEMSIRE_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "ARAC_TAKIP_YETKILI_KUL" character varying(1);
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "AUDLOG_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "BILIMSEL_CALISMA_KUL_TURU" character varying(1);
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "CALISMA_CETVELI_ONAY" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "DIJI_MEMO_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "E_SPORCU_RAPOR_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "ECZ_URUN_KARTI_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "EFATURA_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "EPIKRIZ_YAZDIRIR" character varying(1);
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "EPIKRIZ_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "GERIYE_DONUK_EFATURAARSIV_KES" character varying(1);
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "IC_GUVENLIK_PERSONEL_KAYDI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "KAN_BANKASI_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "LBYS_GRAFIKLER" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "LBYS_LAB_ISLEMLERI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "LBYS_RAPORLAR" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "LBYS_TANIMLAMALAR" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "LBYS_WEB" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "MESAJLASMA_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "MHRS_CETVEL_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "MHRS_HASTA_RANDEVU" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "MHRS_HASTA_RANDEVU_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "MHRS_ISTISNA_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "MLZ_ISTEM_MLZ_EKLEYEBILIR" character varying(1);
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "MODUL_GIRIS_KONTROL" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "ORDER_TEDAVI_LIST" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "ORDER_UYGULAMA_ISLEM_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "RAPOR_ICIN_KARAR_GIR" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "TABURCULARI_GOREMEZ" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "TEDAVI_DUZENLEME" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "TEDAVI_HIZMET_ISLEM_YETKI" character varying(1);
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "TEDAVI_RAPOR_TANI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "TEDAVI_UYGULAMA_BUTTON" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "TEDAVI_YP" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "TELEFON_TAKIP_TANIM_YETKISI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "TIBBI_ATIK_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "TOPLU_TETKIK_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "TPNYETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "TRSM_FORM_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "TSO_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "TUM_KONST_GOR" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "UCRET_TAKIP_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "VENTILATOR_YETKI" integer;
ALTER TABLE "KULLANICI_YETKI_TANIMLARI" ADD COLUMN IF NOT EXISTS "YATIS_PLANLAMA_YETKI" integer;
ALTER TABLE "KULLANICILAR" ADD COLUMN IF NOT EXISTS "TCKIMLIK_NO" character varying(11);
ALTER TABLE "SERVIS" ADD COLUMN IF NOT EXISTS "GOSTER" integer;
ALTER TABLE "SERVIS" ADD COLUMN IF NOT EXISTS "EHU_ONAYI_VEREBILIR" character varying(1);
ALTER TABLE "SERVIS" ADD COLUMN IF NOT EXISTS "KONSULTE_YAPILSIN" character varying(1);
ALTER TABLE "SERVIS_ALT" ADD COLUMN IF NOT EXISTS "GOSTER" integer;
ALTER TABLE "SERVIS_ALT" ADD COLUMN IF NOT EXISTS "SERVIS" character varying(1);
ALTER TABLE "SERVIS_ALT" ADD COLUMN IF NOT EXISTS "YOGUN_BAKIM_TIPI" integer;
ALTER TABLE "SERVIS_ALT" ADD COLUMN IF NOT EXISTS "STOK_IADE_REZERVE_KURTAR" character varying(1);
ALTER TABLE "SERVIS_ALT" ADD COLUMN IF NOT EXISTS "EHU_ONAYI_VEREBILIR" character varying(30);
ALTER TABLE "SERVIS_ALT" ADD COLUMN IF NOT EXISTS "IlacRaporKontrol" integer;

CREATE INDEX IF NOT EXISTS "INX_DIYETTAKIPBITISTARIHI" ON "DYT_YATAN_DIYET_TAKIP" ("BITIS_TARIHI");
CREATE INDEX IF NOT EXISTS "INX_DIYETTAKIPONKAYITSIRANO" ON "DYT_YATAN_DIYET_TAKIP" ("ONKAYIT_SIRANO");
CREATE INDEX IF NOT EXISTS "INX_ECZ_DEPOLAR_SKI" ON "ECZ_DEPOLAR" ("SABIT_KURUM_ID");
CREATE INDEX IF NOT EXISTS "ECZ_GECMSZ_ILC_BARKOD" ON "ECZ_GECIMSIZ_ILACLAR" ("URUN_BARKODU");
CREATE INDEX IF NOT EXISTS "ECZ_GECMSZ_ILC_GCMSZ_BARKOD" ON "ECZ_GECIMSIZ_ILACLAR" ("GECIMSIZ_URUN_BARKODU");
CREATE INDEX IF NOT EXISTS "ECZ_EUBK_GIRIS_DETAY_NO" ON "ECZ_URUN_BASKA_KURUM" ("GIRIS_DETAY_NO");
CREATE INDEX IF NOT EXISTS "ECZ_URUNBASKAKURUMYILX" ON "ECZ_URUN_BASKA_KURUM" ("YIL");
CREATE INDEX IF NOT EXISTS "ECZ_CIKISYILX" ON "ECZ_URUN_CIKIS" ("YIL");
CREATE INDEX IF NOT EXISTS "ECZ_EUC_GIRIS_DETAY_NO" ON "ECZ_URUN_CIKIS" ("GIRIS_DETAY_NO");
CREATE INDEX IF NOT EXISTS "ECZ_URUNCIKISX" ON "ECZ_URUN_CIKIS" ("URUN_KODU");
CREATE INDEX IF NOT EXISTS "INX_EUDB_URUNKODU" ON "ECZ_URUN_DOZ_BILGISI" ("URUN_KODU", "TUR");
CREATE INDEX IF NOT EXISTS "ECZ_GIRISGENELYILX" ON "ECZ_URUN_GIRIS_GENEL" ("YIL");
CREATE INDEX IF NOT EXISTS "NDX_ECZ_URUN_ICD10_TANI" ON "ECZ_URUN_ICD10" ("TANI_SIRA_NO");
CREATE INDEX IF NOT EXISTS "NDX_ECZ_URUN_ICD10_URUN" ON "ECZ_URUN_ICD10" ("URUN_SIRA_NO");
CREATE INDEX IF NOT EXISTS "ECZ_EUI_GIRIS_DETAY_NOX" ON "ECZ_URUN_IMHA" ("GIRIS_DETAY_NO");
CREATE INDEX IF NOT EXISTS "ECZ_URUNIMHAX" ON "ECZ_URUN_IMHA" ("URUN_KODU");
CREATE INDEX IF NOT EXISTS "ECZ_URUNIMHAYILX" ON "ECZ_URUN_IMHA" ("YIL");
CREATE INDEX IF NOT EXISTS "INX_FIS3_YIL_DEPO_BUTCE" ON "ECZ_URUN_IMHA" ("YIL", "DEPO_NO", "BUTCE_TURU");
CREATE INDEX IF NOT EXISTS "INX_YASAKSTOKKODU" ON "ECZ_URUN_SERVIS_YASAKLAMA" ("STOK_KODU");
CREATE INDEX IF NOT EXISTS "INX_YASAKURUNKODU" ON "ECZ_URUN_SERVIS_YASAKLAMA" ("URUN_KODU");
CREATE INDEX IF NOT EXISTS "INX_EHUONAY_ILAC_KODU" ON "EHU_ONAY_TAKIP" ("ILAC_KODU");
CREATE INDEX IF NOT EXISTS "INX_EHUONAY_ONKAYIT_SIRANO" ON "EHU_ONAY_TAKIP" ("ONKAYIT_SIRANO");
CREATE INDEX IF NOT EXISTS "INX_EHUONAY_UYGULAMA_AYRINTINO" ON "EHU_ONAY_TAKIP" ("ORDER_UYGULAMA_AYRINTI_SIRANO");
CREATE INDEX IF NOT EXISTS "ETKINMADDEALERJI_IDX1" ON "ETKIN_MADDE_ALERJI" ("ISLEM_TARIHI");
CREATE INDEX IF NOT EXISTS "ETKINMADDEALERJI_IDX2" ON "ETKIN_MADDE_ALERJI" ("ETKIN_MADDE_ADI");
CREATE INDEX IF NOT EXISTS "ETKINMADDEALERJI_IDX3" ON "ETKIN_MADDE_ALERJI" ("KIMLIK_NO");
CREATE INDEX IF NOT EXISTS "ETKINMADDEALERJI_IDX4" ON "ETKIN_MADDE_ALERJI" ("ETKIN_MADDE_KODU");
CREATE INDEX IF NOT EXISTS "ICD_10_IDX1" ON "ICD_10" ("ACIKLAMA");
CREATE INDEX IF NOT EXISTS "ICD_10_KOD" ON "ICD_10" ("KOD");
CREATE INDEX IF NOT EXISTS "ILAC_ALERJI_IDX1" ON "ILAC_ALERJI" ("ISLEM_TARIHI");
CREATE INDEX IF NOT EXISTS "ILAC_ALERJI_IDX2" ON "ILAC_ALERJI" ("BARKOD_NO");
CREATE INDEX IF NOT EXISTS "ILAC_ALERJI_IDX3" ON "ILAC_ALERJI" ("KIMLIK_NO");
CREATE INDEX IF NOT EXISTS "INX_KULLANICILAR_SKI" ON "KULLANICILAR" ("SABIT_KURUM_ID");
CREATE INDEX IF NOT EXISTS "BASLANGICX" ON "MUADIL" ("BASLANGIC_TARIH");
CREATE INDEX IF NOT EXISTS "INX_MUADIL_SKI" ON "MUADIL" ("SABIT_KURUM_ID");
CREATE INDEX IF NOT EXISTS "URUN_SIRAX" ON "MUADIL" ("URUN_SIRA");
CREATE INDEX IF NOT EXISTS "IX_ONKAYIT_KURUM_KODU" ON "ONKAYIT" ("KURUM_KODU");
CREATE INDEX IF NOT EXISTS "IDX_ORDER_SABLON_DR" ON "ORDER_SABLON" ("DOKTOR");
CREATE INDEX IF NOT EXISTS "NDX_ORDER_UYGULAMA_BILGI1" ON "ORDER_UYGULAMA_BILGI" ("UST_ID", "TUR");
CREATE INDEX IF NOT EXISTS "IDX_ORDER_UYGULAMA_HRK_OUA" ON "ORDER_UYGULAMA_HAREKET" ("ORDER_UYGULAMA_NO");
CREATE INDEX IF NOT EXISTS "RAYRINTI_RECNO" ON "RECETE_AYRINTI" ("RECETE_NO");
CREATE INDEX IF NOT EXISTS "RECETE_AYR_ILACKODUX" ON "RECETE_AYRINTI" ("ILAC_KODU");
CREATE INDEX IF NOT EXISTS "RECETEAYISTEMNOX" ON "RECETE_AYRINTI" ("ISTEM_NO");
CREATE INDEX IF NOT EXISTS "INX_SERVIS_ALT_SKI" ON "SERVIS_ALT" ("SABIT_KURUM_ID");
CREATE INDEX IF NOT EXISTS "SERALT_SERSIRA" ON "SERVIS_ALT" ("SERVIS_SIRA");
CREATE INDEX IF NOT EXISTS "INX_SERVIS_STOK_SKI" ON "SERVIS_STOK" ("SABIT_KURUM_ID");
CREATE UNIQUE INDEX IF NOT EXISTS "UNQ_SERVIS_STOKCZMID" ON "SERVIS_STOK" ("COZUMID");
CREATE UNIQUE INDEX IF NOT EXISTS "UNQ_SERVISSTOKESKISIRANO" ON "SERVIS_STOK" ("ESKI_SIRANO");
CREATE INDEX IF NOT EXISTS "SKRSSABITLER_AKTIF" ON "SKRSSABITLER" ("AKTIF");
CREATE INDEX IF NOT EXISTS "SKRSSABITLER_ALANADI" ON "SKRSSABITLER" ("ALAN_ADI");
CREATE UNIQUE INDEX IF NOT EXISTS "UNQ_STOKYETKIESKISIRANO" ON "STOK_YETKI" ("ESKI_SIRANO");
CREATE UNIQUE INDEX IF NOT EXISTS "UNQ_STOKYETKIKULALTSTK" ON "STOK_YETKI" ("KULLANICI", "ALT_STOK_NO");
CREATE INDEX IF NOT EXISTS "NDX_TABELA_ONK" ON "TABELA" ("ONKAYIT_SIRANO");
CREATE INDEX IF NOT EXISTS "NDX_TABELA_TARIH" ON "TABELA" ("TARIH");
CREATE INDEX IF NOT EXISTS "NDX_TABELA_DETAY_USTID" ON "TABELA_ISLEMLER" ("UST_ID");
CREATE INDEX IF NOT EXISTS "MDX_TABELA_ORDER_UST" ON "TABELA_ORDER" ("UST_ID");
CREATE INDEX IF NOT EXISTS "NDX_TABELA_SABLON_ISLUST" ON "TABELA_SABLON_ISLEMLER" ("UST_ID");
CREATE INDEX IF NOT EXISTS "NDX_TABELA_SABLON_ORD_UST" ON "TABELA_SABLON_ORDER" ("UST_ID");
CREATE INDEX IF NOT EXISTS "KAYITSIRA" ON "TANI_ONTANI" ("KAYIT_SIRANO");
CREATE INDEX IF NOT EXISTS "TANI_ONTANI_IDX1" ON "TANI_ONTANI" ("PROTOKOL_NO", "YAT_POL");
CREATE INDEX IF NOT EXISTS "TANI_ONTANI_KIMLIKNO" ON "TANI_ONTANI" ("KIMLIK_NO");
CREATE INDEX IF NOT EXISTS "TANI_ONTANI_TNI" ON "TANI_ONTANI" ("TANI_ONTANI");
CREATE INDEX IF NOT EXISTS "TANI_ONTANI_YATPOL" ON "TANI_ONTANI" ("YAT_POL", "PROTOKOL_NO");
CREATE INDEX IF NOT EXISTS "INX_TANIMLAMALAR_SKI" ON "TANIMLAMALAR" ("SABIT_KURUM_ID");
CREATE INDEX IF NOT EXISTS "IDXTPN_ORDER_AYRINTI1" ON "TPN_ORDER_AYRINTI" ("RECETE_NO");
CREATE INDEX IF NOT EXISTS "IDXTPN_ORDER_AYRINTI2" ON "TPN_ORDER_AYRINTI" ("RECETE_AYRINTI_NO");
CREATE INDEX IF NOT EXISTS "IDXTPN_ORDER_AYRINTI3" ON "TPN_ORDER_AYRINTI" ("RECETE_NO", "ILAC_KODU");

-- VURUN_LISTESI: one row per product, pharmacy depot and year, with the stock left there (entries minus exits,
-- destructions and transfers to other institutions) and the nearest expiry date of the unused QR-coded entries.
-- Per-institution settings (ECZ_URUN_KAYIT_AYAR) override the product's ESDEGERINI_VER / ONAYLI_BITIS.
-- No table holds a product-level service ban (bans are per service stock in ECZ_URUN_SERVIS_YASAKLAMA, which the
-- callers check themselves), so SERVISTE_GORUNSUNMU is 'T'; columns that no table holds are NULL.
CREATE OR REPLACE VIEW "VURUN_LISTESI" AS
WITH hareket AS (
    SELECT g."URUN_KODU", g."DEPO_NO", g."YIL", COALESCE(g."GIRIS_MIKTARI", 0) AS "MIKTAR"
    FROM "ECZ_URUN_GIRIS" g
    UNION ALL
    SELECT c."URUN_KODU", c."DEPO_NO", c."YIL", -COALESCE(c."MIKTAR", 0)
    FROM "ECZ_URUN_CIKIS" c
    UNION ALL
    SELECT i."URUN_KODU", i."DEPO_NO"::integer, i."YIL", -COALESCE(i."MIKTAR", 0)
    FROM "ECZ_URUN_IMHA" i
    UNION ALL
    SELECT g."URUN_KODU", b."DEPO_NO"::integer, b."YIL", -COALESCE(b."MIKTAR", 0)
    FROM "ECZ_URUN_BASKA_KURUM" b
    JOIN "ECZ_URUN_GIRIS" g ON g."SIRA_NO" = b."GIRIS_DETAY_NO"
), stok AS (
    SELECT h."URUN_KODU", h."DEPO_NO", h."YIL", SUM(h."MIKTAR") AS "KALAN"
    FROM hareket h
    GROUP BY h."URUN_KODU", h."DEPO_NO", h."YIL"
), miat AS (
    SELECT g."URUN_KODU", g."DEPO_NO", g."YIL", MIN(k."SON_KULLANMA_TARIHI") AS "ENYAKINMIAT"
    FROM "ECZ_URUN_GIRIS_KAREKOD" k
    JOIN "ECZ_URUN_GIRIS" g ON g."SIRA_NO" = k."GIRIS_DETAY_NO"
    WHERE COALESCE(k."KULLANILDI", 'F') <> 'T'
    GROUP BY g."URUN_KODU", g."DEPO_NO", g."YIL"
)
SELECT
    u."SIRA_NO" AS "URUN_SIRANO",
    u."AKIS_HIZI_GIRILEBILIR",
    u."ANTIBIYOTIK"::character varying(1) AS "ANTIBIYOTIK",
    u."ANTIBIYOTIK_UYARI_GUN",
    u."BARKOD_NO",
    NULL::character varying(50) AS "BINA_NO",
    u."BIRIM_ADETI"::integer AS "BIRIM_ADETI",
    u."BIRIMI",
    (u."CINSIYET" <> 0) AS "CINSIYET",
    u."DAR_TERAPOTIK",
    d."DEPO_ADI",
    s."DEPO_NO",
    u."DOKTOR_RAPORU",
    u."EHU_ONAYI",
    u."EMZIRIRKEN_KULLANILMAZ",
    m."ENYAKINMIAT",
    COALESCE(a."ESDEGERINI_VER", u."ESDEGERINI_VER")::character varying(1) AS "ESDEGERINI_VER",
    u."ESDEGER_URUN_GRUBU" AS "ESDEGERKODU",
    u."ETKEN_MADDE",
    NULL::integer AS "FARMAKOLOJIK_GRUP_SIRANO",
    u."GEBELIKTE_KULLANILMAZ",
    u."GELIR_KODU",
    u."GOZ_BILGISI_GIRILEBILIR",
    u."GRUP_ADI",
    u."GRUP_KODU",
    u."HAMILE_KRITER",
    u."HASTA_BAZLI_MALZEME",
    NULL::real AS "IEGM_AMBALAJ_MIKTARI",
    u."ISIKTAN_ETKILENIR",
    FLOOR(s."KALAN")::integer AS "KALAN",
    u."KULLANIM_AC_TOK",
    u."KULLANIM_SEKLI",
    u."KURUL_RAPORU",
    COALESCE(a."ONAYLI_BITIS", u."ONAYLI_BITIS")::character varying(1) AS "ONAYLI_BITIS",
    u."PAKET_KATLARI_OLARAK_ISTE",
    u."PROFILAKSIDE_UYGULANABILIR",
    NULL::character varying(1) AS "PSIKOTROP",
    u."RECETE_TURU",
    d."SABIT_KURUM_ID",
    u."SATIS_FIYATI",
    'T'::character varying(1) AS "SERVISTE_GORUNSUNMU",
    u."UNITE" AS "SERVISTEKI_BIRIMI",
    u."SUT_KODU",
    NULL::character varying(10) AS "TPN_AMBALAJ_BIRIMI",
    u."TPN_AMBALAJ_MIKTARI",
    u."UBB_BARKOD_NO" AS "UBB_BARKODNO",
    NULL::integer AS "UNITE_ADETI",
    u."URUN_ADI",
    u."URUN_KODU",
    u."URUN_UYARILARI",
    u."UYUSTURUCU",
    NULL::character varying(1) AS "YARIMDOZ_RECETE_EDILEMEZ",
    s."YIL",
    u."YUKSEK_RISKLI_ILAC"
FROM stok s
JOIN "ECZ_URUN_KAYIT" u ON u."SIRA_NO" = s."URUN_KODU"
JOIN "ECZ_DEPOLAR" d ON d."SIRA_NO" = s."DEPO_NO"
LEFT JOIN "ECZ_URUN_KAYIT_AYAR" a ON a."URUN_KODU" = u."SIRA_NO" AND a."SABIT_KURUM_ID" = d."SABIT_KURUM_ID"
LEFT JOIN miat m ON m."URUN_KODU" = s."URUN_KODU" AND m."DEPO_NO" = s."DEPO_NO" AND m."YIL" = s."YIL";

-- VRECETEAYRINTI: an order line (RECETE_AYRINTI) with its order header (RECETE), the pharmacy depot, the user who
-- entered it and the product (ECZ_URUN_KAYIT) or, for the service order types (OrderType Treatment, Procedure,
-- ProcedureBill, Hizmet = 4..7), the service item (HIZMET_KALEMI) that ILAC_KODU points at. The notes are the line's
-- ACIKLAMA and DURUMDEGISTIRMENOTU; enum labels and columns that no table holds are NULL.
CREATE OR REPLACE VIEW "VRECETEAYRINTI" AS
SELECT
    ra."ANTIBIYOTIK_TEDAVI_TURU",
    ra."BITECEGI_SURE",
    ra."CV_ORDER",
    ra."DAKIKADA_GIDECEK_MIKTAR"::real AS "DAKIKADA_GIDECEK_MIKTAR",
    d."DEPO_ADI",
    (ra."V1" || ' X ' || (ra."V2" / 20))::character varying(93) AS "DOZ",
    ra."V1" AS "DOZ1",
    ra."V2"::integer AS "DOZ2",
    ra."DURUMU",
    TRIM(ra."GIDECEKDOZ" || ' ' || COALESCE(ra."GIDECEKDOZBIRIM", ''))::character varying(51) AS "GIDECEKDOZ",
    ra."GIRILENAMBALAJMIKTARI"::character varying(99) AS "GIRILENAMBALAJMIKTARI",
    ra."GIRILENAMBALAJSAATI"::integer AS "GIRILENAMBALAJSAATI",
    (ra."V1" * ra."V2" / 20)::real AS "GORUNEN_MIKTAR",
    ra."ILAC_KODU",
    NULL::character varying(7) AS "ILACMALZEMES",
    NULL::integer AS "IMHA_SURESI",
    ra."ISTEM_NO",
    ra."ISTEM_YAPILDI",
    ra."KAYIT_TARIHI",
    ra."ISLEM_YAPAN" AS "KULLANICI",
    k."AD_SOYAD" AS "KULLANICIADI",
    NULL::character varying(500) AS "KULLANIMSEKLIS",
    ra."LUZUMU_HALINDE",
    ra."ONAYLI_BITIS",
    r."KAYIT_SIRANO" AS "ONKAYITSIRANO",
    ra."ORDER_TURU",
    NULL::character varying(17) AS "ORDERTURUS",
    ra."RECETE_NO",
    r."RECETE_TURU" AS "RECETE_RENK",
    ra."DURUMDEGISTIRMENOTU" AS "RECETEAYRINTIIPTALNOTU",
    (CASE WHEN COALESCE(ra."DURUMDEGISTIRMENOTU", '') <> '' THEN 'T' ELSE 'F' END)::character varying(1) AS "RECETEAYRINTIIPTALNOTVAR",
    ra."ACIKLAMA" AS "RECETEAYRINTINOTU",
    (CASE WHEN COALESCE(ra."ACIKLAMA", '') <> '' THEN 'T' ELSE 'F' END)::character varying(1) AS "RECETEAYRINTINOTVAR",
    ra."SIRA_NO" AS "RECETEAYRINTISIRANO",
    r."KAYIT_TARIHI" AS "RECETEKAYITTARIHI",
    r."RECETENOTU"::character varying(200) AS "RECETENOTU",
    NULL::character varying(6) AS "RECETEORDERS",
    r."SIRA_NO" AS "RECETESIRANO",
    o."SABIT_KURUM_ID",
    ra."SONRADAN_EKLENEN",
    ra."STOKTAN_UYGULANACAK",
    NULL::character varying(10) AS "TPN_AMBALAJ_BIRIMI",
    u."TPN_AMBALAJ_MIKTARI",
    ra."USTRECETEAYRINTINO",
    COALESCE(hk."KOD_ARA", u."BARKOD_NO") AS "UYGULAMAKODU",
    COALESCE(hk."TETKIK_ISMI", u."URUN_ADI")::character varying(4000) AS "UYGULAMATANIMI",
    ra."UYGULANDI" AS "UYGULANAN"
FROM "RECETE_AYRINTI" ra
JOIN "RECETE" r ON r."SIRA_NO" = ra."RECETE_NO"
LEFT JOIN "ONKAYIT" o ON o."SIRA_NO" = r."KAYIT_SIRANO"
LEFT JOIN "ECZ_DEPOLAR" d ON d."SIRA_NO" = ra."DEPO_NO"
LEFT JOIN "KULLANICILAR" k ON k."SIRA_NO" = ra."ISLEM_YAPAN"
LEFT JOIN "HIZMET_KALEMI" hk ON hk."SIRANO" = ra."ILAC_KODU" AND ra."ORDER_TURU" IN (4, 5, 6, 7)
LEFT JOIN "ECZ_URUN_KAYIT" u ON u."SIRA_NO" = ra."ILAC_KODU" AND COALESCE(ra."ORDER_TURU", 0) NOT IN (4, 5, 6, 7);

-- Columns that the Inpatient API reads and the first entities lacked.
ALTER TABLE "ECZ_DEPOLAR" ADD COLUMN IF NOT EXISTS "CALISMA_TIPI" integer;
ALTER TABLE "TOPLU_ISTEM_AYRINTI" ADD COLUMN IF NOT EXISTS "ACIL" text;
ALTER TABLE "ORDER_UYGULAMA_AYRINTI" ADD COLUMN IF NOT EXISTS "DURUM_TAKIP" integer;

-- The deleted-row copy of YUKLENEN_HIZMETLER that the audit (001 Audit/AuditService, _delAuditTables) writes when an
-- order application is cancelled (Order/Cancel removes its billed line): unquoted as the audit SQL names it (see
-- 01_hbys.sql), the Inpatient map's columns plus DEL$ID from the quoted sequence "DL$YUKLENEN_HIZMETLER".
CREATE SEQUENCE IF NOT EXISTS "DL$YUKLENEN_HIZMETLER" START WITH 1 INCREMENT BY 1 NO CYCLE;
CREATE TABLE IF NOT EXISTS DEL$YUKLENEN_HIZMETLER (
    SIRA_NO integer,
    ADET real,
    DOKTOR_KODU integer,
    FIYAT real,
    GELIR_KODU integer,
    GRUP_KODU integer,
    HASTA_PAYI real,
    ISLEM_TARIHI timestamp without time zone,
    ISLEM_YAPAN integer,
    KURUM_HASTA character varying(1),
    MUADIL_KODU numeric,
    ONKAYIT_SIRANO integer,
    PROTOKOL_NO integer,
    TETKIK_KODU integer,
    YAT_POL character varying(1),
    ALIS_FIYATI real,
    URUN_GIRIS_SIRANO numeric,
    DS_PUAN numeric,
    I_DOKTOR_KODU numeric,
    DEL$ID bigint NOT NULL,
    DEL$OTURUM_KODU integer,
    DEL$ZAMAN timestamp without time zone,
    CONSTRAINT PK_DEL$YUKLENEN_HIZMETLER PRIMARY KEY (DEL$ID)
);

-- OI_DISARDAN_ILAC_LISTESI: the SQL Server stored procedure that OrderBaseSvc.IlaclarDatasetiniAyarla runs for
-- Order/CreateStockRequest, as a PostgreSQL function. It lists the drug lines of the orders that still wait for a
-- pharmacy request, one row per store, prescription type, drug and visit, with the amount to ask for and the ids of
-- the order lines (RECETE_AYRINTI) that the request covers; the result columns are OrderIstemIlacBilgisiDto's.
-- A line waits when it is an active-order line (TURU 2, ReceteOrder.ACTIVE_ORDER) of a generic or local drug
-- (ORDER_TURU 9/10, OrderType.IlacGenerik/IlacYerli), to be requested (ISTEM_YAPILSIN T), in no request yet
-- (ISTEM_NO 0, ISTEM_YAPILDI not 14 PharmacyRequestStatus.Yapildi), not applied from the service stock, not finished,
-- and not yet processed (DURUMU below 10, OrderStatus.Order). Arguments left at 0 (a date before 1900) narrow nothing:
-- recete_no the order, order_tarihi the order's day, baslangic/bitis_tarihi the order's record time, yatan_hasta_no
-- the inpatient protocol, service_sira_no the order's service (POL_SER); kabugelenflag: the patient came (GELDI 1),
-- kabuflag: the patient has not left (no CIKIS_TARIHI).
CREATE OR REPLACE FUNCTION "OI_DISARDAN_ILAC_LISTESI"(
    sabit_kurum_id integer,
    order_tarihi timestamp without time zone,
    baslangic_tarihi timestamp without time zone,
    bitis_tarihi timestamp without time zone,
    yatan_hasta_no integer,
    kabugelenflag boolean,
    kabuflag boolean,
    service_sira_no integer,
    recete_no integer DEFAULT 0)
RETURNS TABLE (
    "DepoNo" integer, "DepoAdi" character varying, "ReceteTuru" integer, "IlacKodu" integer,
    "UrunKodu" character varying, "UrunAdi" character varying, "Adet" real, "BarkodNo" character varying,
    "OrderTuru" integer, "ProtokolNo" numeric, "YatPol" character varying, "ReceteAyrintilar" integer[],
    "OnayliBitis" boolean, "SogukZincireTabi" character varying)
LANGUAGE sql STABLE AS $$
    SELECT COALESCE(ra."DEPO_NO", 0), d."DEPO_ADI", COALESCE(NULLIF(u."RECETE_TURU", 0), NULLIF(r."RECETE_TURU", 0), 1), ra."ILAC_KODU",
           u."URUN_KODU", u."URUN_ADI", SUM(COALESCE(ra."V2", 0))::real, u."BARKOD_NO",
           ra."ORDER_TURU", o."YPROTOKOL_NO"::numeric, r."YAT_POL", array_agg(ra."SIRA_NO" ORDER BY ra."SIRA_NO"),
           COALESCE(ra."ONAYLI_BITIS", 'F') = 'T', COALESCE(u."SOGUK_ZINCIRE_TABI", 'F')
    FROM "RECETE_AYRINTI" ra
    JOIN "RECETE" r ON r."SIRA_NO" = ra."RECETE_NO"
    JOIN "ONKAYIT" o ON o."SIRA_NO" = r."KAYIT_SIRANO"
    JOIN "ECZ_URUN_KAYIT" u ON u."SIRA_NO" = ra."ILAC_KODU"
    LEFT JOIN "ECZ_DEPOLAR" d ON d."SIRA_NO" = ra."DEPO_NO"
    WHERE ra."TURU" = 2
      AND ra."ORDER_TURU" IN (9, 10)
      AND COALESCE(ra."ISTEM_YAPILSIN", 'T') = 'T'
      AND COALESCE(ra."ISTEM_NO", 0) = 0
      AND COALESCE(ra."ISTEM_YAPILDI", 0) <> 14
      AND COALESCE(ra."STOKTAN_UYGULANACAK", 'F') = 'F'
      AND COALESCE(ra."BITTI", 'F') <> 'T'
      AND COALESCE(ra."DURUMU", 0) < 10
      AND (sabit_kurum_id = 0 OR o."SABIT_KURUM_ID" = sabit_kurum_id)
      AND (recete_no = 0 OR r."SIRA_NO" = recete_no)
      AND (order_tarihi < '1900-01-01' OR r."KAYIT_TARIHI"::date = order_tarihi::date)
      AND (baslangic_tarihi < '1900-01-01' OR r."KAYIT_TARIHI" >= baslangic_tarihi)
      AND (bitis_tarihi < '1900-01-01' OR r."KAYIT_TARIHI" <= bitis_tarihi)
      AND (yatan_hasta_no = 0 OR o."YPROTOKOL_NO" = yatan_hasta_no)
      AND (service_sira_no = 0 OR r."POL_SER" = service_sira_no)
      AND (NOT kabugelenflag OR o."GELDI" = 1)
      AND (NOT kabuflag OR o."CIKIS_TARIHI" IS NULL)
    GROUP BY COALESCE(ra."DEPO_NO", 0), d."DEPO_ADI", COALESCE(NULLIF(u."RECETE_TURU", 0), NULLIF(r."RECETE_TURU", 0), 1), ra."ILAC_KODU", u."URUN_KODU",
             u."URUN_ADI", u."BARKOD_NO", ra."ORDER_TURU", o."YPROTOKOL_NO", r."YAT_POL",
             COALESCE(ra."ONAYLI_BITIS", 'F') = 'T', COALESCE(u."SOGUK_ZINCIRE_TABI", 'F')
    ORDER BY 1, 3, 14, 4
$$;
