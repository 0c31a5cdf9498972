/*
 * Maps Icd10 onto the ICD_10 table. The Id is passed to HasSequence, and Aciklama and Kod are
 * required and length-limited. Four non-unique indexes cover lookups by description, code, group
 * code and parent group code.
 */
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
	internal class Icd10Map : IEntityTypeConfiguration<Icd10>
	{
		public void Configure(EntityTypeBuilder<Icd10> builder)
		{
			builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired(true).HasSequence("ICD_10_SIRANO");

			builder.Property(p => p.GrupKodu).HasColumnName("GRUP_KODU").HasMaxLength(20);
			builder.Property(p => p.UstGrupKodu).HasColumnName("UST_GRUP_KODU").HasMaxLength(20);
			builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(280).IsRequired(true);
			builder.Property(p => p.Cinsiyet).HasColumnName("CINSIYET");
			builder.Property(p => p.Brans).HasColumnName("BRANS");
			builder.Property(p => p.Goster).HasColumnName("GOSTER");
			builder.Property(p => p.Baglanti).HasColumnName("BAGLANTI");
			// Kod is capped at 10, the same limit Icd10ZorunluFormMap sets on TANI_KODU, so any
			// code stored here fits that column.
			builder.Property(p => p.Kod).HasColumnName("KOD").HasMaxLength(10).IsRequired(true);

			builder.HasKey(p => p.Id).HasName("PK_ICD10");
			builder.HasIndex(p => new { p.Aciklama }).HasDatabaseName("ICD_10_IDX1");
			// ICD_10_KOD is not unique, so the model allows several rows to share the same Kod.
			builder.HasIndex(p => new { p.Kod }).HasDatabaseName("ICD_10_KOD");
			builder.HasIndex(p => new { p.GrupKodu }).HasDatabaseName("ICD_GRUPX");
			builder.HasIndex(p => new { p.UstGrupKodu }).HasDatabaseName("ICDUSTGRUPKODU");
			builder.ToTable("ICD_10");
		}
	}
}
