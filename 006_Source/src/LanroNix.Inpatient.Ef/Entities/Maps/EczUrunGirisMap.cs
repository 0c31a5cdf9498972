/*
 * Maps EczUrunGiris onto ECZ_URUN_GIRIS. It gives each property its column, draws the Id from a
 * named sequence and names the primary key. Unlike the other maps here, it declares no secondary
 * index.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class EczUrunGirisMap : IEntityTypeConfiguration<EczUrunGiris>
    {
        public void Configure(EntityTypeBuilder<EczUrunGiris> builder)
        {
            // Id is configured first here, while the other maps place it among the properties.
            // Fluent API calls on one builder are all collected before the model is finalized, so
            // their order has no effect.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ECZ_URUN_GIRIS_NO");

            builder.Property(p => p.BirimAdeti)
                .HasColumnName("BIRIM_ADETI");

            builder.Property(p => p.BirimFiyati)
                .HasColumnName("BIRIM_FIYATI");

            builder.Property(p => p.DepoNo)
                .HasColumnName("DEPO_NO");

            builder.Property(p => p.GenelNo)
                .HasColumnName("GENEL_NO");

            builder.Property(p => p.GirisMiktari)
                .HasColumnName("GIRIS_MIKTARI");

            builder.Property(p => p.Iskonto)
                .HasColumnName("ISKONTO");

            builder.Property(p => p.KayitTarihi)
                .HasColumnName("KAYIT_TARIHI");

            builder.Property(p => p.KdvOrani)
                .HasColumnName("KDV_ORANI");

            builder.Property(p => p.UrunKodu)
                .HasColumnName("URUN_KODU");

            builder.Property(p => p.Yil)
                .HasColumnName("YIL");

            // BARKOD_NO is the only column in this map with a length cap, set at 50 characters.
            builder.Property(p => p.BarkodNo)
                .HasColumnName("BARKOD_NO")
                .HasMaxLength(50);

            builder.HasKey(p => p.Id)
                .HasName("SYS_C0014519");

            builder.ToTable("ECZ_URUN_GIRIS");
        }
    }
}
