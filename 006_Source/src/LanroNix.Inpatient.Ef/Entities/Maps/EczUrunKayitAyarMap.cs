/*
 * Maps the EczUrunKayitAyar entity to the ECZ_URUN_KAYIT_AYAR table for EF Core, binding each
 * property to an explicit column.
 */
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Maps;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class EczUrunKayitAyarMap : IEntityTypeConfiguration<EczUrunKayitAyar>
{
    public void Configure(EntityTypeBuilder<EczUrunKayitAyar> builder)
    {
        builder.Property(p => p.EsdegeriniVer)
           .HasColumnName("ESDEGERINI_VER")
           .HasMaxLength(1);
        
        builder.Property(p => p.OnayliBitis)
           .HasColumnName("ONAYLI_BITIS")
           .HasMaxLength(1);
        
        builder.Property(p => p.SabitKurumId)
           .HasColumnName("SABIT_KURUM_ID")
           .IsRequired();
        
        // Id reads and writes the URUN_KODU column rather than a SIRA_NO column.
        builder.Property(p => p.Id)
           .HasColumnName("URUN_KODU")
           .IsRequired();

        // The key is composite, so the same Id may appear under several SabitKurumId values, but
        // each pair must be unique.
        builder.HasKey(p => new { p.Id, p.SabitKurumId }).HasName("ECZ_URUN_KAYIT_AYAR_PK");
        builder.ToTable("ECZ_URUN_KAYIT_AYAR");
    }
}
