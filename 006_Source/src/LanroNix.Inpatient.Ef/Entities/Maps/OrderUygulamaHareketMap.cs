/*
 * Maps OrderUygulamaHareket rows to ORDER_UYGULAMA_HAREKET, with SIRA_NO as the key,
 * ORDER_UYGULAMA_NO as a required and indexed column, and ACIKLAMA capped at 255 characters. The
 * remaining columns, such as ISLEM_TARIHI and IPTAL_TARIHI, are mapped as plain columns, and no
 * relationship to another entity is configured here.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class OrderUygulamaHareketMap : IEntityTypeConfiguration<OrderUygulamaHareket>
    {
        public void Configure(EntityTypeBuilder<OrderUygulamaHareket> builder)
        {
            builder.Property(p => p.Aciklama)
                .HasColumnName("ACIKLAMA")
                .HasMaxLength(255);

            builder.Property(p => p.IptalEden)
                .HasColumnName("IPTAL_EDEN");

            builder.Property(p => p.IptalTarihi)
                .HasColumnName("IPTAL_TARIHI");

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            // IsRequired makes this column non-nullable in the model. Apart from the key, it is
            // the only column here that also gets an index, IDX_ORDER_UYGULAMA_HRK_OUA, declared
            // below.
            builder.Property(p => p.OrderUygulamaNo)
                .HasColumnName("ORDER_UYGULAMA_NO")
                .IsRequired();

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence<int>("ORDER_UYGULAMA_HAREKET_ID");

            builder.Property(p => p.Tur)
                .HasColumnName("TUR");

            // The constraint name PKORDER_UYGULAMA_HRK does not follow the table name's pattern,
            // so anything that refers to the constraint by name must use this exact spelling.
            builder.HasKey(p => p.Id)
                .HasName("PKORDER_UYGULAMA_HRK");

            builder.HasIndex(p => p.OrderUygulamaNo)
                .HasName("IDX_ORDER_UYGULAMA_HRK_OUA");

            builder.ToTable("ORDER_UYGULAMA_HAREKET");
        }
    }
}
