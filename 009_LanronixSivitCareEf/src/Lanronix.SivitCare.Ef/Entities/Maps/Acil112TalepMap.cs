/*
 * Configures how Entity Framework Core maps Acil112Talep onto the ACIL112_TALEP table. A single
 * Configure method sets the table, the key and a column name for every property, and adds a
 * maximum length to some columns. EF Core runs Configure while it builds the model, so each column
 * string must match the existing table exactly. Renaming a C# property does not rename its column.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

/// <summary>
/// Public implementation of IEntityTypeConfiguration, which lets a DbContext apply it through
/// ApplyConfiguration or ApplyConfigurationsFromAssembly.
/// </summary>
public class Acil112TalepMap:IEntityTypeConfiguration<Acil112Talep>
{
    public void Configure(EntityTypeBuilder<Acil112Talep> builder)
    {
        builder.ToTable("ACIL112_TALEP");
        // Id is the only key column; the next line stores it as SIRA_NO.
        builder.HasKey(x => x.Id);

        // HasSequence comes from LanroNix.EntityFrameworkCore.Extensions and is given the explicit
        // name SEVK_BILGILERI_SIRANO. That name is not derived from the table name, so it has to
        // be kept in step with the database object it refers to.
        builder.Property(x => x.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence<int>("SEVK_BILGILERI_SIRANO");
        builder.Property(x => x.Turu).HasColumnName("TURU");
        builder.Property(x => x.IslemYapan).HasColumnName("ISLEM_YAPAN");
        builder.Property(x => x.IslemTarihi).HasColumnName("ISLEM_TARIHI");
        builder.Property(x => x.OturumKodu).HasColumnName("OTURUM_KODU");
        // Property and column names differ here: OnkayitId is stored in ONKAYIT_SIRANO. Similar
        // renames occur at KBL_EDN_KLNK, MEVCUT_AGIRLIGI and the OZELLIKLI_ columns, so search by
        // the column string, not by the property name.
        builder.Property(x => x.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
        builder.Property(x => x.SevkBilgileriId).HasColumnName("SEVK_BILGILERI_ID");
        builder.Property(x => x.SevkTarihi).HasColumnName("SEVK_TARIHI");
        builder.Property(x => x.KomutaMerkezi).HasColumnName("KOMUTA_MERKEZI");
        builder.Property(x => x.NakilYolu).HasColumnName("NAKIL_YOLU");
        builder.Property(x => x.HastaNakilTipi).HasColumnName("HASTA_NAKIL_TIPI");
        builder.Property(x => x.SevkNedeni).HasColumnName("SEVK_NEDENI");
        builder.Property(x => x.DoktorIhtiyaci).HasColumnName("DOKTOR_IHTIYACI");
        builder.Property(x => x.Bilinc).HasColumnName("BILINC");
        builder.Property(x => x.Solunum).HasColumnName("SOLUNUM");
        builder.Property(x => x.SolunumIslem).HasColumnName("SOLUNUM_ISLEM");
        builder.Property(x => x.BransIhtiyac).HasColumnName("BRANS_IHTIYAC");
        builder.Property(x => x.TeyitliVaka).HasColumnName("TEYITLI_VAKA");
        builder.Property(x => x.KblEdnKurum).HasColumnName("KBL_EDN_KURUM");
        builder.Property(x => x.KblEdnKlinik).HasColumnName("KBL_EDN_KLNK");
        // From here on some columns carry explicit lengths (30, 255, 25, 10 and 20). Properties
        // without HasMaxLength keep the provider's default column type for their CLR type.
        builder.Property(x => x.KblEdnPerAdi).HasColumnName("KBL_EDN_PERADI").HasMaxLength(30);
        builder.Property(x => x.KblEdnPerSoyad).HasColumnName("KBL_EDN_PERSOYAD").HasMaxLength(30);
        builder.Property(x => x.KblEdnPerTel).HasColumnName("KBL_EDN_PERTEL").HasMaxLength(30);
        builder.Property(x => x.PatolojikBulgular).HasColumnName("PATOLOJIK_BULGULAR").HasMaxLength(255);
        builder.Property(x => x.TetkikBilgileri).HasColumnName("TETKIK_BILGILERI").HasMaxLength(255);
        builder.Property(x => x.YplnMedikalIslm).HasColumnName("YPLN_MEDIKAL_ISLM").HasMaxLength(255);
        builder.Property(x => x.StnnMedikalIslm).HasColumnName("STNN_MEDIKAL_ISLM").HasMaxLength(255);
        builder.Property(x => x.RaldezaStnnMdlIslm).HasColumnName("RALDEZA_STNN_MDL_ISLM").HasMaxLength(255);
        builder.Property(x => x.YakiniAdi).HasColumnName("YAKINI_ADI").HasMaxLength(25);
        builder.Property(x => x.YakiniSoyadi).HasColumnName("YAKINI_SOYADI").HasMaxLength(25);
        builder.Property(x => x.YakiniTel).HasColumnName("YAKINI_TEL").HasMaxLength(25);
        builder.Property(x => x.YakiniAdres).HasColumnName("YAKINI_ADRES").HasMaxLength(255);
        // The column name is shortened to USS_SON_GONDERIMTAR, so it does not follow the property
        // name one-to-one.
        builder.Property(x => x.UssSonGonderimTarihi).HasColumnName("USS_SON_GONDERIMTAR");
        builder.Property(x => x.UssSonucKodu).HasColumnName("USS_SONUCKODU").HasMaxLength(10);
        builder.Property(x => x.NklTlpEdenKlnk).HasColumnName("NKL_TLP_EDEN_KLNK");
        builder.Property(x => x.NklEdlmkStndgKlnk).HasColumnName("NKL_EDLMK_STNDG_KLNK");
        // GestasyonHaftasi gets a length limit of 20, while the weight, delivery-method and Apgar
        // mappings below get only a column name.
        builder.Property(x => x.GestasyonHaftasi).HasColumnName("GESTASYON_HAFTASI").HasMaxLength(20);
        builder.Property(x => x.DogumAgirligi).HasColumnName("DOGUM_AGIRLIGI");
        builder.Property(x => x.MevcutAgirlik).HasColumnName("MEVCUT_AGIRLIGI");
        builder.Property(x => x.DogumYontemi).HasColumnName("DOGUM_YONTEMI");
        builder.Property(x => x.Apgar1).HasColumnName("APGAR_1");
        builder.Property(x => x.Apgar5).HasColumnName("APGAR_5");
        builder.Property(x => x.SevkEdenDoktor).HasColumnName("SEVKEDEN_DOKTOR");
        // The cancellation columns (reason, who and when) are mapped with names only, so nothing
        // in this map makes them required.
        builder.Property(x => x.IptalNedeni).HasColumnName("IPTAL_NEDENI");
        builder.Property(x => x.IptalEden).HasColumnName("IPTAL_EDEN");
        builder.Property(x => x.IptalTarihi).HasColumnName("IPTAL_TARIHI");
        builder.Property(x => x.HekimIhtNedeniyle).HasColumnName("HEKIM_IHT_NEDENIYLE");
        builder.Property(x => x.YogBakOlmamasi).HasColumnName("YOG_BAK_OLMAMASI");
        builder.Property(x => x.YogBakDolulugu).HasColumnName("YOG_BAK_DOLULUGU");
        builder.Property(x => x.GorCihazOlmamasi).HasColumnName("GOR_CIHAZ_OLMAMASI");
        // OzelBirimDolulugu and OzelBirimOlmamasi map to columns with the longer OZELLIKLI_
        // prefix, not to names spelled like the properties.
        builder.Property(x => x.OzelBirimDolulugu).HasColumnName("OZELLIKLI_BIRIM_DOLULUGU");
        builder.Property(x => x.OzelBirimOlmamasi).HasColumnName("OZELLIKLI_BIRIM_OLMAMASI");

    }
}
