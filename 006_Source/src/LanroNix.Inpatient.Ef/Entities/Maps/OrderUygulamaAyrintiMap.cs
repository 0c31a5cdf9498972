/*
 * Maps the OrderUygulamaAyrinti entity onto the ORDER_UYGULAMA_AYRINTI table. Each property gets
 * an explicit upper-case column name, SIRA_NO becomes the required key and SONUC is limited to 20
 * characters. Entity Framework Core calls Configure while it builds the model, and afterwards
 * every query and save for this entity uses these names.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class OrderUygulamaAyrintiMap : IEntityTypeConfiguration<OrderUygulamaAyrinti>
    {
        public void Configure(EntityTypeBuilder<OrderUygulamaAyrinti> builder)
        {
            builder.Property(p => p.Durumu)
                .HasColumnName("DURUMU");

            builder.Property(p => p.OrderHizmetId)
                .HasColumnName("ORDERHIZMET_SIRANO");

            builder.Property(p => p.PlanlamaSaati)
                .HasColumnName("PLANLAMA_SAATI");

            builder.Property(p => p.ReceteNo)
                .HasColumnName("RECETE_NO");

            // Id is also the property that the HasKey call below uses, so SIRA_NO is the single
            // column behind PK_ORDER_UYGULAMA_AYRINTI.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence<int>("ORDER_UYGULAMA_AYRINTI_SIRANO");

            builder.Property(p => p.StokKodu)
                .HasColumnName("STOK_KODU");

            builder.Property(p => p.UygulamaSaati)
                .HasColumnName("UYGULAMA_SAATI");

            builder.Property(p => p.UygulayanId)
                .HasColumnName("UYGULAYAN");

            builder.Property(p => p.YuklenenSiraNo)
                .HasColumnName("YUKLENEN_SIRANO");

            // This is the only length limit in this map, so a Sonuc longer than 20 characters
            // exceeds the declared column size.
            builder.Property(p => p.Sonuc)
                .HasColumnName("SONUC")
                .HasMaxLength(20);

            builder.Property(p => p.FizikiUygulama)
                .HasColumnName("FIZIKI_UYGULAMA");

            builder.Property(p => p.DurumTakip)
                .HasColumnName("DURUM_TAKIP");

            builder.HasKey(p => p.Id)
                .HasName("PK_ORDER_UYGULAMA_AYRINTI");

            builder.ToTable("ORDER_UYGULAMA_AYRINTI");
        }
    }
}
