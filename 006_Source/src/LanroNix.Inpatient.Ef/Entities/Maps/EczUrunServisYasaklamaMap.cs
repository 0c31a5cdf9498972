/*
 * Maps EczUrunServisYasaklama to the ECZ_URUN_SERVIS_YASAKLAMA table, with a sequence-fed Id key
 * and separate indexes on StokKodu and UrunKodu.
 */
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Maps;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class EczUrunServisYasaklamaMap : IEntityTypeConfiguration<EczUrunServisYasaklama>
{
    public void Configure(EntityTypeBuilder<EczUrunServisYasaklama> builder)
    {
        builder.Property(p => p.IslemTarihi)
           .HasColumnName("ISLEM_TARIHI");
        
        builder.Property(p => p.IslemYapan)
           .HasColumnName("ISLEM_YAPAN");
        
        // Id is SIRA_NO, filled through the ECZ_URUN_SERVIS_YASAKLAMA_ID sequence named to
        // HasSequence.
        builder.Property(p => p.Id)
           .HasColumnName("SIRA_NO")
           .IsRequired()
           .HasSequence("ECZ_URUN_SERVIS_YASAKLAMA_ID");
        
        builder.Property(p => p.StokKodu)
           .HasColumnName("STOK_KODU");
        
        builder.Property(p => p.UrunKodu)
           .HasColumnName("URUN_KODU");

        builder.HasKey(p => p.Id).HasName("SYS_C00500042");
        
        // Both indexes cover a single column and are not unique, so several rows may share a
        // StokKodu or a UrunKodu. A filter on both columns together has no combined index.
        builder.HasIndex(p => p.StokKodu).HasName("INX_YASAKSTOKKODU");
        builder.HasIndex(p => p.UrunKodu).HasName("INX_YASAKURUNKODU");
        builder.ToTable("ECZ_URUN_SERVIS_YASAKLAMA");
    }
}
