/*
 * Maps ReceteBilgileri to the RECETE_BILGILERI table with explicit column names, length limits and
 * required flags.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

class ReceteBilgileriMap : IEntityTypeConfiguration<ReceteBilgileri>
{
    public void Configure(EntityTypeBuilder<ReceteBilgileri> builder)
    {
        // Id is stored in RECETE_AYRINTI_NO, the same column name that ReceteAyrintiOnay uses for
        // its required link field, and no sequence is attached to it here.
        builder.Property(p => p.Id).HasColumnName( "RECETE_AYRINTI_NO").IsRequired();
        builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(255);
        builder.Property(p => p.MorReceteSerino).HasColumnName("MOR_RECETE_SERINO").HasMaxLength(20);
        // The serial number is mandatory and capped at 20 characters, while the other serial is
        // optional.
        builder.Property(p => p.ReceteSerino).HasColumnName("RECETE_SERINO").HasMaxLength(20).IsRequired();
        builder.Property(p => p.ReceteTuru).HasColumnName( "RECETE_TURU").IsRequired();
        builder.Property(p => p.Teshis).HasColumnName("TESHIS");
        
        builder.HasKey(p => p.Id)
            .HasName("PK_RECETE_BILGILERI");

        builder.ToTable("RECETE_BILGILERI");
    }
}
