/*
 * Maps the HizmetKontrol entity onto the HIZMET_KONTROL table. EF Core calls Configure while
 * building the model, and it sets each property's column, the key column SIRA_NO with the sequence
 * name passed to HasSequence<int>, and the primary-key constraint name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
	public class HizmetKontrolMap : IEntityTypeConfiguration<HizmetKontrol>
	{
		public void Configure(EntityTypeBuilder<HizmetKontrol> builder)
		{
			// Primary Key
			builder.Property(p => p.Id).HasColumnName(@"SIRA_NO").IsRequired().HasSequence<int>("HIZMET_KONTROL_SIRANO");

			// Properties
			builder.Property(p => p.BitisZamani).HasColumnName(@"BITIS_ZAMANI");
			// These columns have no IsRequired, so by EF Core convention each one's nullability
			// follows its property's CLR type.
			builder.Property(p => p.RaldezaLastUpdate).HasColumnName(@"KRMDLASTUPDATE");
			builder.Property(p => p.HizmetKodu).HasColumnName(@"HIZMET_KODU");
			builder.Property(p => p.Aciklama).HasColumnName(@"ACIKLAMA");
			builder.Property(p => p.AcilIsteyebilsin).HasColumnName(@"ACIL_ISTEYEBILSIN");

			// Primary Key
			builder.HasKey(p => p.Id).HasName("PK_HIZMETKONTROL");

			// Table & Column Mappings
			builder.ToTable("HIZMET_KONTROL");
		}
	}
}
