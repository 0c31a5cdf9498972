/*
 * Maps EpkSablon onto table EPKSABLON with one fluent call per property, setting the column name
 * and, for many text fields, a maximum length. The key is Id on column SIRA_NO, with the
 * constraint named PK_EPKSABLON and a sequence name set through the LanroNix HasSequence
 * extension. Fluent calls only record metadata, so declaring the key and table after the
 * properties gives the same model as declaring them first.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

public class EpksablonMap : IEntityTypeConfiguration<EpkSablon>
{
    public void Configure(EntityTypeBuilder<EpkSablon> builder)
    {
        // IsRequired and the sequence EPKSABLON_SIRANO are set on Id in one chain. HasSequence
        // comes from the imported LanroNix extensions, not from EF Core itself.
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("EPKSABLON_SIRANO");
        // Max lengths go into the model and any generated schema. EF Core does not truncate or
        // check longer strings on save, so an over-long value is left for the database to reject.
        builder.Property(p => p.SablonAdi).HasColumnName("SABLON_ADI").HasMaxLength(100);
        builder.Property(p => p.SablonTetkikKodu).HasColumnName("SABLON_TETKIKKODU");

        builder.Property(p => p.DoktorKodu).HasColumnName("DOKTOR_KODU");
        builder.Property(p => p.ServisKodu).HasColumnName("SERVIS_KODU");
        // TANI_KODU is capped at 10, far below the other limits in this map, which are 100, 250 or
        // 1000.
        builder.Property(p => p.TaniKodu).HasColumnName("TANI_KODU").HasMaxLength(10);
        builder.Property(p => p.Sikayeti).HasColumnName("SIKAYETI");
        builder.Property(p => p.Hikayesi).HasColumnName("HIKAYESI");
        builder.Property(p => p.KlinikBulgular).HasColumnName("KLINIK_BULGULAR");
        builder.Property(p => p.Tedavi).HasColumnName("TEDAVI");
        builder.Property(p => p.Oneriler).HasColumnName("ONERILER");
        builder.Property(p => p.TedaviYanEtkileri).HasColumnName("TEDAVIYANETKILERI");
        builder.Property(p => p.HastalikHakkindaBilgi).HasColumnName("HASTALIKHAKKINDABILGI");
        builder.Property(p => p.YasamKalitesi).HasColumnName("YASAMKALITESI");
        builder.Property(p => p.AmeliyatNotu).HasColumnName("AMELIYATNOTU");
        builder.Property(p => p.Ozgecmis).HasColumnName("OZGECMIS");
        builder.Property(p => p.Goster).HasColumnName("GOSTER");
        builder.Property(p => p.Soygecmis).HasColumnName("SOYGECMIS");
        builder.Property(p => p.YogunBakim).HasColumnName("YOGUNBAKIM");
        builder.Property(p => p.EskiSiraNo).HasColumnName("ESKI_SIRANO");
        builder.Property(p => p.CozumId).HasColumnName("COZUMID");
        builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
        builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");

        builder.Property(p => p.GosterimSekli).HasColumnName("GOSTERIM_SEKLI");
        builder.Property(p => p.HastaneyeGelisSekli).HasColumnName("HASTANEYE_GELIS_SEKLI").HasMaxLength(250);
        builder.Property(p => p.GelisNedeni).HasColumnName("GELIS_NEDENI").HasMaxLength(250);
        builder.Property(p => p.CalismaSartlari).HasColumnName("CALISMA_SARTLARI").HasMaxLength(250);
        builder.Property(p => p.BtmrBulgulari).HasColumnName("BTMR_BULGULARI").HasMaxLength(1000);
        builder.Property(p => p.RontgenBulgulari).HasColumnName("RONTGEN_BULGULARI").HasMaxLength(1000);
        builder.Property(p => p.MuayeneBulgulari).HasColumnName("MUAYENE_BULGULARI").HasMaxLength(1000);
        builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");

        builder.Property(p => p.DiyabetBilgisi).HasColumnName("DIYABET_BILGISI").HasMaxLength(1000);
        builder.Property(p => p.Sigara).HasColumnName("SIGARA").HasMaxLength(1000);
        builder.Property(p => p.AlkolUyusturucu).HasColumnName("ALKOL_UYUSTURUCU").HasMaxLength(1000);
        builder.Property(p => p.Hipertansiyon).HasColumnName("HIPERTANSIYON").HasMaxLength(1000);
        builder.Property(p => p.DrProgress).HasColumnName("DR_PROGRESS").HasMaxLength(1000);
        builder.Property(p => p.ServisProgress).HasColumnName("SERVIS_PROGRESS").HasMaxLength(1000);
        // These and the KRMD columns below carry no HasMaxLength. Their size is whatever the
        // provider picks by default for each property's type.
        builder.Property(p => p.DiagnostikUygulamalar).HasColumnName("DIAGNOSTIK_UYGULAMALAR");
        builder.Property(p => p.TaburcuSonrasiBakim).HasColumnName("TABURCU_SONRASI_BAKIM");
        builder.Property(p => p.TaburcudaFizkPskDurum).HasColumnName("TABURCUDA_FIZK_PSK_DURUM");
        // The Raldeza properties map to columns with a different KRMD prefix. LINQ queries must
        // use the property names, while raw SQL must use the column names.
        builder.Property(p => p.RaldezaLastUpdate).HasColumnName("KRMDLASTUPDATE");
        builder.Property(p => p.RaldezaLastUpOturumId).HasColumnName("KRMDLASTUPOTURUMID");
        builder.Property(p => p.RaldezaInsOturumId).HasColumnName("KRMDINSOTURUMID");
        builder.Property(p => p.RaldezaInsDate).HasColumnName("KRMDINSDATE");
        builder.Property(p => p.RaldezaVersiyon).HasColumnName("KRMDVERSIYON");


        builder.HasKey(p => p.Id).HasName("PK_EPKSABLON");

        builder.ToTable("EPKSABLON");
    }
}
