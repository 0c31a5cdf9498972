/*
 * Maps EczUrunIcd10 onto ECZ_URUN_ICD10. Each row pairs a TANI_SIRA_NO with a URUN_SIRA_NO next to
 * its own sequence-backed SIRA_NO.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class EczUrunIcd10Map : IEntityTypeConfiguration<EczUrunIcd10>
    {
        public void Configure(EntityTypeBuilder<EczUrunIcd10> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ECZ_URUN_ICD10_ID");

            // Both numbers are required and each has its own index, so rows can be found from
            // either side. This map declares no relationship or foreign key between them.
            builder.Property(p => p.TaniSiraNo)
                .HasColumnName("TANI_SIRA_NO")
                .IsRequired();

            builder.Property(p => p.UrunSiraNo)
                .HasColumnName("URUN_SIRA_NO")
                .IsRequired();

            builder.HasKey(p => p.Id)
                .HasName("PK_ECZ_URUN_ICD10");

            builder.HasIndex(p => p.TaniSiraNo)
                .HasName("NDX_ECZ_URUN_ICD10_TANI");

            builder.HasIndex(p => p.UrunSiraNo)
                .HasName("NDX_ECZ_URUN_ICD10_URUN");

            builder.ToTable("ECZ_URUN_ICD10");
        }
    }
}
