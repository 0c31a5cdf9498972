/*
 * Maps HizmetGrubu to HIZMET_GRUBU with a sequence-backed SIRA_NO and length limits on the group
 * name and on both group code columns.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    class HizmetGrubuMap : IEntityTypeConfiguration<HizmetGrubu>
    {
               public void Configure(EntityTypeBuilder<HizmetGrubu> builder)
        {
              // SIRA_NO is non-nullable and is linked by name to the KALEMGRUP_SIRANO sequence
              // through the project's HasSequence extension.
              builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("KALEMGRUP_SIRANO");

            builder.Property(p => p.GrupAdi)
                .HasColumnName("GRUP_ADI")
                .HasMaxLength(150);

            builder.Property(p => p.GrupKodu)
                .HasColumnName("GRUP_KODU")
                .HasMaxLength(15);

            builder.Property(p => p.UstGrupKodu)
                .HasColumnName("UST_GRUP_KODU")
                .HasMaxLength(15);

            // No HasKey call appears, so EF picks Id as the key by its naming convention, and this
            // map sets no name for the primary key constraint.
            builder.ToTable("HIZMET_GRUBU");
        }
    }
}
