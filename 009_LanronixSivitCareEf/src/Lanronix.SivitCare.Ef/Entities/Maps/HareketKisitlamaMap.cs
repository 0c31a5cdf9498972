/*
 * Maps the HareketKisitlama entity to the HAREKET_KISITLAMA table. Configure names a column for
 * each property, ties the required Id key to the HAREKET_KISITLAMA_ID sequence through
 * HasSequence, requires OnkayitId, caps four string columns at 250 or 50 characters and names the
 * primary key. No index is declared here, so this model gives queries by OnkayitId no index.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class HareketKisitlamaMap : IEntityTypeConfiguration<HareketKisitlama>
    {
        public void Configure(EntityTypeBuilder<HareketKisitlama> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("HAREKET_KISITLAMA_ID");

            builder.Property(p => p.KayitTarihi)
                .HasColumnName("KAYIT_TARIHI");

            // OnkayitId is the only non-key property marked required, which makes its column
            // non-nullable in the model.
            builder.Property(p => p.OnkayitId)
                .HasColumnName("ONKAYIT_SIRANO")
                .IsRequired();

            builder.Property(p => p.BagliBolge)
                .HasColumnName("BAGLI_BOLGE");

            builder.Property(p => p.KisitlamaSekli)
                .HasColumnName("KISITLAMA_SEKLI");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            builder.Property(p => p.Ekipman)
                .HasColumnName("EKIPMAN");

            builder.Property(p => p.BagBolgeKontrolu)
                .HasColumnName("BAG_BOLGE_KONTROLU");

            builder.Property(p => p.FizikselKontrol)
                .HasColumnName("FIZIKSEL_KONTROL");

            builder.Property(p => p.PsikolojikKontrol)
                .HasColumnName("PSIKOLOJIK_KONTROL");

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            // Hemsire and GozlemNotu are capped at 250 characters, so longer values can fail on
            // insert or update wherever the database enforces the length.
            builder.Property(p => p.Hemsire)
                .HasColumnName("HEMSIRE")
                .HasMaxLength(250);

            builder.Property(p => p.GozlemNotu)
                .HasColumnName("GOZLEM_NOTU")
                .HasMaxLength(250);

            // The start and end properties map to separate columns, and nothing in this
            // configuration constrains their order.
            builder.Property(p => p.KisilamaBaslangic)
                .HasColumnName("KISILAMA_BASLANGIC");

            builder.Property(p => p.KisilamaBitis)
                .HasColumnName("KISILAMA_BITIS");

            // KontrolAraligi and MobilizasyonAraligi are each capped at 50 characters.
            builder.Property(p => p.KontrolAraligi)
                .HasColumnName("KONTROL_ARALIGI")
                .HasMaxLength(50);

            builder.Property(p => p.MobilizasyonAraligi)
                .HasColumnName("MOBILIZASYON_ARALIGI")
                .HasMaxLength(50);

            builder.Property(p => p.KararVerenHekim)
                .HasColumnName("KARAR_VEREN_HEKIM");

            builder.Property(p => p.KisitlamaNedeni)
                .HasColumnName("KISITLAMA_NEDENI");

            builder.Property(p => p.TakipSuresi)
                .HasColumnName("TAKIP_SURESI");

            builder.Property(p => p.KisitlamaKomplikasyonu)
                .HasColumnName("KISITLAMA_KOMPLIKASYONU");

            builder.Property(p => p.RamseySedasyon)
                .HasColumnName("RAMSEY_SEDASYON");

            // The key constraint is named explicitly so the model uses PK_HAREKET_KISITLAMA
            // instead of an EF Core default name.
            builder.HasKey(p => p.Id)
                .HasName("PK_HAREKET_KISITLAMA");

            builder.ToTable("HAREKET_KISITLAMA");
        }
    }
}
