/*
 * Maps OrderUygulamaBilgi onto ORDER_UYGULAMA_BILGI by naming each column, keying rows on SIRA_NO
 * and declaring one two-column index. Configure runs while the model is built, and the order of
 * its calls does not change the resulting model.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class OrderUygulamaBilgiMap : IEntityTypeConfiguration<OrderUygulamaBilgi>
    {
        public void Configure(EntityTypeBuilder<OrderUygulamaBilgi> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence<int>("ORDER_UYGULAMA_BILGI_ID");

            builder.Property(p => p.Bilgi)
                .HasColumnName("BILGI");

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.Tur)
                .HasColumnName("TUR");

            builder.Property(p => p.UstId)
                .HasColumnName("UST_ID");

            builder.HasKey(p => p.Id)
                .HasName("PK_ORDER_UYGULAMA_BILGI");

            // UstId comes first in this composite index. A lookup by UstId alone, or by UstId
            // together with Tur, can use it, but a filter on Tur alone cannot seek on it.
            builder.HasIndex(p => new { p.UstId, p.Tur })
                .HasName("NDX_ORDER_UYGULAMA_BILGI1");

            builder.ToTable("ORDER_UYGULAMA_BILGI");
        }
    }
}
