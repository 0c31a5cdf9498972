/*
 * Maps EczGecimsizIlaclar to ECZ_GECIMSIZ_ILACLAR. Each row links a UrunBarkodu to a
 * GecimsizUrunBarkodu under a required SinirlamaTuru.
 */
using Microsoft.EntityFrameworkCore;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

class EczGecimsizIlaclarMap : IEntityTypeConfiguration<EczGecimsizIlaclar>
{
    public void Configure(EntityTypeBuilder<EczGecimsizIlaclar> builder)
    {
        builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(255);
        // Both barcode columns are NOT NULL and limited to 13 characters each.
        builder.Property(p => p.GecimsizUrunBarkodu).HasColumnName("GECIMSIZ_URUN_BARKODU").HasMaxLength(13).IsRequired();
        builder.Property(p => p.SinirlamaTuru).HasColumnName("SINIRLAMA_TURU").IsRequired();
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("ECZ_GECIMSIZ_ILAC_NO");
        builder.Property(p => p.UrunBarkodu).HasColumnName("URUN_BARKODU").HasMaxLength(13).IsRequired();
        builder.HasKey(p => p.Id).HasName("PK_ECZ_GECIMSIZ_ILACLAR");
        // Each barcode column has its own non-unique index, so a lookup from either side of the
        // pair is served by an index. Because neither index is unique, the same barcode pair can
        // appear in more than one row.
        builder.HasIndex(p => p.UrunBarkodu).HasName("ECZ_GECMSZ_ILC_BARKOD");
        builder.HasIndex(p => p.GecimsizUrunBarkodu).HasName("ECZ_GECMSZ_ILC_GCMSZ_BARKOD");
        builder.ToTable("ECZ_GECIMSIZ_ILACLAR");
    }
}
