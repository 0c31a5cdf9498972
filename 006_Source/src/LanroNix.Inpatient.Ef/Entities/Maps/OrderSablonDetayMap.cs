/*
 * Maps the OrderSablonDetay entity onto the ORDER_SABLON_DETAY table, setting column names, string
 * length limits and required flags, with Id as the primary key PK_ORDER_SABLON_DETAY. No index or
 * relationship is declared here, so this map treats UstId and Ustsablondetayid as plain columns,
 * and any link between rows is left to the code that reads them.
 */
namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;
    using LanroNix.EntityFrameworkCore.Extensions;
    using LanroNix.Inpatient.Ef.Entities;

    internal class OrderSablonDetayMap : IEntityTypeConfiguration<OrderSablonDetay>
    {
        public void Configure(EntityTypeBuilder<OrderSablonDetay> builder)
        {
            // Id passes the sequence name ORDER_SABLON_DETAY_ID to HasSequence, unlike the
            // SIRANO-style names in the MUADIL and ONKAYIT maps, and is stored in SIRA_NO.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ORDER_SABLON_DETAY_ID");

            // Aciklama is limited to 100 characters here, while the OrderSablon map allows 255 for
            // its column of the same name.
            builder.Property(p => p.Aciklama)
                .HasColumnName("ACIKLAMA")
                .HasMaxLength(100);

            builder.Property(p => p.Actok)
                .HasColumnName("ACTOK");

            builder.Property(p => p.BitecegiSure)
                .HasColumnName("BITECEGI_SURE");

            builder.Property(p => p.CvOrder)
                .HasColumnName("CV_ORDER")
                .HasMaxLength(1);

            builder.Property(p => p.DakikadaGidecekMiktar)
                .HasColumnName("DAKIKADA_GIDECEK_MIKTAR");

            builder.Property(p => p.DepoNo)
                .HasColumnName("DEPO_NO");

            builder.Property(p => p.DozZamanAraligi)
                .HasColumnName("DOZ_ZAMAN_ARALIGI");

            builder.Property(p => p.DozZamanTur)
                .HasColumnName("DOZ_ZAMAN_TUR");

            builder.Property(p => p.Gidecekdoz)
                .HasColumnName("GIDECEKDOZ");

            builder.Property(p => p.Gidecekdozbirim)
                .HasColumnName("GIDECEKDOZBIRIM")
                .HasMaxLength(10);

            builder.Property(p => p.Girilenambalajmiktari)
                .HasColumnName("GIRILENAMBALAJMIKTARI");

            builder.Property(p => p.Girilenambalajsaati)
                .HasColumnName("GIRILENAMBALAJSAATI");

            builder.Property(p => p.GozBilgisi)
                .HasColumnName("GOZ_BILGISI");

            // Besides Id, HizmetKodu and UstId are the only properties this map marks as required.
            builder.Property(p => p.HizmetKodu)
                .HasColumnName("HIZMET_KODU")
                .IsRequired();

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.KullanimSekli)
                .HasColumnName("KULLANIM_SEKLI");

            builder.Property(p => p.Kutu)
                .HasColumnName("KUTU");

            // Like CvOrder, LuzumuHalinde is limited to one character.
            builder.Property(p => p.LuzumuHalinde)
                .HasColumnName("LUZUMU_HALINDE")
                .HasMaxLength(1);

            builder.Property(p => p.MaiDurumu)
                .HasColumnName("MAI_DURUMU");

            builder.Property(p => p.OrderTuru)
                .HasColumnName("ORDER_TURU");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            // Saatler is capped at 61 characters; EF Core uses this for column and parameter size
            // but does not truncate or reject longer values before they reach the database.
            builder.Property(p => p.Saatler)
                .HasColumnName("SAATLER")
                .HasMaxLength(61);

            // ServisStokId maps to SERIS_STOK_SIRANO rather than to a column ending in ID.
            builder.Property(p => p.ServisStokId)
                .HasColumnName("SERVIS_STOK_SIRANO");

            builder.Property(p => p.SonrakiGuneAt)
                .HasColumnName("SONRAKI_GUNE_AT");

            builder.Property(p => p.TedaviZamaniGectiYap)
                .HasColumnName("TEDAVI_ZAMANI_GECTI_YAP");

            builder.Property(p => p.UstId)
                .HasColumnName("UST_ID")
                .IsRequired();

            builder.Property(p => p.Ustsablondetayid)
                .HasColumnName("USTSABLONDETAYID");

            // V1 and V2 are mapped with column names equal to their property names and no other
            // facets.
            builder.Property(p => p.V1)
                .HasColumnName("V1");

            builder.Property(p => p.V2)
                .HasColumnName("V2");

            builder.HasKey(p => p.Id)
                .HasName("PK_ORDER_SABLON_DETAY");

            builder.ToTable("ORDER_SABLON_DETAY");
        }
    }
}
