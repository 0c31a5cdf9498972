/*
 * Maps KkdTaniKural onto KKD_TANI_KURAL with a sequence-backed SIRA_NO key, a PAKET_KODU column
 * and an ICD10_KODU column capped at 10 characters.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class KkdTaniKuralMap : IEntityTypeConfiguration<KkdTaniKural>
{
    public void Configure(EntityTypeBuilder<KkdTaniKural> builder)
    {
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence(seqName: "KKD_TANI_KURAL_ID");

        // Neither PaketKodu nor Icd10Kodu is marked required here, so their nullability follows
        // the entity's property types.
        builder.Property(p => p.PaketKodu)
            .HasColumnName("PAKET_KODU");

        builder.Property(p => p.Icd10Kodu)
            .HasColumnName("ICD10_KODU")
            .HasMaxLength(10);

        builder.HasKey(p => p.Id)
            .HasName("PK_KKD_TANI_KURAL");

        builder.ToTable("KKD_TANI_KURAL");
    }
}
