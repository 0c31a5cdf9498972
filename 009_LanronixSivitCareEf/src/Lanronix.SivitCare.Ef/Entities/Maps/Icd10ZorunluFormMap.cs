/*
 * Maps Icd10ZorunluForm onto ICD10_ZORUNLU_FORM with a composite key and no sequence, so the
 * caller must set all three key values before saving.
 */
using Lanronix.SivitCare.Ef.Entities;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
	internal class Icd10ZorunluFormMap : IEntityTypeConfiguration<Icd10ZorunluForm>
	{
		public void Configure(EntityTypeBuilder<Icd10ZorunluForm> builder)
		{
			builder.Property(p => p.TaniKodu).HasColumnName("TANI_KODU").HasMaxLength(10).IsRequired(true);
			builder.Property(p => p.FormKodu).HasColumnName("FORM_KODU").IsRequired(true);
			builder.Property(p => p.Zorunluluk).HasColumnName("ZORUNLULUK").IsRequired(true);

			// Zorunluluk is part of the key, so a TaniKodu and FormKodu pair can appear once for
			// each Zorunluluk value. A row that repeats all three values breaks the key.
			builder.HasKey(p => new { p.TaniKodu, p.FormKodu, p.Zorunluluk }).HasName("PK_ICD10_ZORUNLU_FORM");
			builder.HasIndex(p => new { p.FormKodu }).HasDatabaseName("ICD10_ZORUNLU_FORM_FK");
			builder.HasIndex(p => new { p.TaniKodu }).HasDatabaseName("ICD10_ZORUNLU_FORM_TK");
			builder.ToTable("ICD10_ZORUNLU_FORM");
		}
	}
}
