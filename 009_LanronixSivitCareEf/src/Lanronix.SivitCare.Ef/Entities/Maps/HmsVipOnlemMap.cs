/*
 * Maps HmsVipOnlem onto the HMS_VIP_ONLEM_PAKETI table with explicit column names, an Id passed to
 * HasSequence, a named primary key and one lookup index on ONKAYIT_SIRANO.
 */
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
	internal class HmsVipOnlemMap : IEntityTypeConfiguration<HmsVipOnlem>
	{
		public void Configure(EntityTypeBuilder<HmsVipOnlem> builder)
		{
			builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired(true).HasSequence("HMS_VIP_ONLEM_PAKETI_SIRANO");

			// Tarih is the only non-key property required here. OnkayitId below is not marked
			// required, unlike in the catheter mapping, so its nullability follows EF's convention
			// for its CLR type.
			builder.Property(p => p.Tarih).HasColumnName("TARIH").IsRequired(true);
			builder.Property(p => p.EndotrakealMekanik).HasColumnName("ENDOTRAKEAL_MEKANIK");
			builder.Property(p => p.YatakBasiYukseltilmesi).HasColumnName("YATAK_BASI_YUKSELTILMESI");
			builder.Property(p => p.SedasyonTatili).HasColumnName("SEDASYON_TATILI");
			builder.Property(p => p.AgizBakimiUygun).HasColumnName("AGIZ_BAKIMI_UYGUN");
			builder.Property(p => p.TransactionByUser).HasColumnName("ISLEM_YAPAN");
			builder.Property(p => p.TransactionDate).HasColumnName("ISLEM_TARIHI");
			builder.Property(p => p.Goster).HasColumnName("GOSTER");
			builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
			builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");

			builder.HasKey(p => p.Id).HasName("HMS_VIP_ONLEM_PAKETI_PK");
			// HasIndex without IsUnique builds a non-unique index, so several rows may share the
			// same OnkayitId.
			builder.HasIndex(p => new { p.OnkayitId }).HasDatabaseName("IDXVIP_ONLEM_SNO");
			builder.ToTable("HMS_VIP_ONLEM_PAKETI");
		}
	}
}
