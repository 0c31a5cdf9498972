/*
 * Maps Icd10 to ICD_10 with two required text columns, a sequence-backed key named PK_ICD10, and
 * an index on each of the description and the code.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    class Icd10Map : IEntityTypeConfiguration<Icd10>
    {
        public void Configure(EntityTypeBuilder<Icd10> builder)
        {
            // IsRequired makes both ACIKLAMA and KOD non-nullable, so saving a row with either one
            // null fails at SaveChanges.
            builder.Property(p => p.Aciklama)
                .HasColumnName("ACIKLAMA")
                .HasMaxLength(280)
                .IsRequired();

            builder.Property(p => p.Kod)
                .HasColumnName("KOD")
                .HasMaxLength(10)
                .IsRequired();

            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ICD_10_SIRANO");

            builder.HasKey(p => p.Id).HasName("PK_ICD10");

            // Neither index is unique, so the same code or description may appear on more than one
            // row.
            builder.HasIndex(p => p.Aciklama).HasName("ICD_10_IDX1");

            builder.HasIndex(p => p.Kod).HasName("ICD_10_KOD");

            builder.ToTable("ICD_10");
        }
    }
}
