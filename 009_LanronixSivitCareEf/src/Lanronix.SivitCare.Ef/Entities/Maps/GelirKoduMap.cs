/*
 * Maps GelirKodu onto table GELIR_KODU. Text columns get length caps, the key is SIRA_NO, and
 * there is one non-unique index on GelirNo.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class GelirKoduMap : IEntityTypeConfiguration<GelirKodu>
{
    public void Configure(EntityTypeBuilder<GelirKodu> builder)
    {

        // Unlike the other keys in these maps, SIRA_NO here is not tied to a sequence. The mapping
        // only marks it required and makes it the key below.
        builder
            .Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired();
               

        builder
            .Property(p => p.GelirKod)
            .HasColumnName("GELIR_KODU")
            .HasMaxLength(7);

        builder
            .Property(p => p.Aciklama)
            .HasColumnName( "ACIKLAMA")
            .HasMaxLength(30);

        builder
            .Property(p => p.OzelGelirKodu)
            .HasColumnName("OZEL_GELIR_KODU").HasMaxLength(10);

        // Both numbered description columns take their names from the property name, upper-cased
        // with invariant culture, so Aciklama1 maps to ACIKLAMA1 and Aciklama2 to ACIKLAMA2. Their
        // caps differ, at 30 and 40 characters.
        builder
            .Property(p => p.Aciklama1)
            .HasColumnName(nameof(GelirKodu.Aciklama1).ToUpperInvariant()).HasMaxLength(30);

        builder    
            .Property(p => p.Goster)
            .HasColumnName("GOSTER");           
        

        builder
            .Property(p => p.GelirKodu2)
            .HasColumnName("GELIR_KODU2")
            .HasMaxLength(7);

        builder
            .Property(p => p.Aciklama2)
            .HasColumnName(nameof(GelirKodu.Aciklama2).ToUpperInvariant())
            .HasMaxLength(40);
        builder
            .Property(p => p.GelirNo)
            .HasColumnName("GELIR_NO");

        builder
            .HasKey(p => p.Id)
            .HasName("PK_GELIR_KODU");

        // The GELIRNO index is not unique, so several rows may carry the same GelirNo.
        builder
            .HasIndex(p => p.GelirNo)
            .HasDatabaseName("GELIRNO");

        builder.ToTable("GELIR_KODU");

    }
}
