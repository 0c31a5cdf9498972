/*
 * Maps HsbPlan onto the HTF_HSBPLANI table. Each property gets an explicit column, and the long
 * free-text fields get length caps. The Id is passed to HasSequence, and two non-unique indexes
 * serve lookups by OnkayitId and by TransactionDate. Constraint and index names are set
 * explicitly, so EF does not generate its own.
 */
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
	internal class HsbPlanMap : IEntityTypeConfiguration<HsbPlan>
	{
		public void Configure(EntityTypeBuilder<HsbPlan> builder)
		{
			builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired(true).HasSequence("HTF_HSBPLANI_SIRANO");

			// TransactionDate maps to KAYIT_TARIHI here, not to ISLEM_TARIHI as in the other
			// mappings in this folder. Queries on it, and the INX_HTFHSBPLANITARIH index below,
			// therefore use that column.
			builder.Property(p => p.TransactionDate).HasColumnName("KAYIT_TARIHI");
			builder.Property(p => p.TransactionByUser).HasColumnName("ISLEM_YAPAN");
			builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
			builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
			// Each 4000 limit applies to its own column, not to the combined text of the five
			// free-text fields that declare it.
			builder.Property(p => p.Hemsirelikproblemleri).HasColumnName("HEMSIRELIKPROBLEMLERI").HasMaxLength(4000);
			builder.Property(p => p.Hedefbeklenensonuc).HasColumnName("HEDEFBEKLENENSONUC").HasMaxLength(4000);
			builder.Property(p => p.HemsireFaliyet).HasColumnName("HEMSIRE_FALIYET").HasMaxLength(4000);
			builder.Property(p => p.Degerlendirme).HasColumnName("DEGERLENDIRME").HasMaxLength(4000);
			builder.Property(p => p.TaniKodu).HasColumnName("TANI_KODU");
			builder.Property(p => p.KilitleyenKullanici).HasColumnName("KILITLEYEN_KULLANICI");
			builder.Property(p => p.TaniOlcutleri).HasColumnName("TANI_OLCUTLERI").HasMaxLength(4000);
			builder.Property(p => p.DegerlendirmeTarihi).HasColumnName("DEGERLENDIRME_TARIHI");
			builder.Property(p => p.KilitTarihi).HasColumnName("KILIT_TARIHI");
			builder.Property(p => p.SablonBasligi).HasColumnName("SABLON_BASLIGI").HasMaxLength(255);
			builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
			builder.Property(p => p.Tanim).HasColumnName("TANIM").HasMaxLength(250);

			builder.HasKey(p => p.Id).HasName("PK_HTFHSBPLANI_SIRANO");
			builder.HasIndex(p => new { p.OnkayitId }).HasDatabaseName("INX_HTFHSBPLANIONKAYITSIRANO");
			builder.HasIndex(p => new { p.TransactionDate }).HasDatabaseName("INX_HTFHSBPLANITARIH");
			builder.ToTable("HTF_HSBPLANI");
		}
	}
}
