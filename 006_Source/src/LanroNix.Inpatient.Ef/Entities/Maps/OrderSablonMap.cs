/*
 * Maps the OrderSablon entity onto the ORDER_SABLON table with explicit column names, Id as the
 * primary key PK_ORDER_SABLON, and one named index on the Doktor column.
 */
namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;
    using LanroNix.EntityFrameworkCore.Extensions;
    using LanroNix.Inpatient.Ef.Entities;

    internal class OrderSablonMap : IEntityTypeConfiguration<OrderSablon>
    {
        public void Configure(EntityTypeBuilder<OrderSablon> builder)
        {
            builder.Property(p => p.Aciklama)
                .HasColumnName("ACIKLAMA")
                .HasMaxLength(255);

            builder.Property(p => p.Aktif)
                .HasColumnName("AKTIF");

            builder.Property(p => p.Doktor)
                .HasColumnName("DOKTOR");

            builder.Property(p => p.GosterimSekli)
                .HasColumnName("GOSTERIM_SEKLI");

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            // Id is stored in SIRA_NO and passes the sequence name ORDER_SABLON_ID to the
            // HasSequence extension.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ORDER_SABLON_ID");

            // Tanim is the only property besides Id that is marked required, and it is limited to
            // 100 characters, while Aciklama allows 255.
            builder.Property(p => p.Tanim)
                .HasColumnName("TANIM")
                .HasMaxLength(100)
                .IsRequired();

            builder.HasKey(p => p.Id)
                .HasName("PK_ORDER_SABLON");

            // The index IDX_ORDER_SABLON_DR covers only Doktor, so it can serve lookups by doctor
            // but not filters on other columns.
            builder.HasIndex(p => p.Doktor)
                .HasName("IDX_ORDER_SABLON_DR");

            builder.ToTable("ORDER_SABLON");
        }
    }
}
