/*
 * Maps the HmsUrinerKatetTakOnlem entity onto the HMS_URINER_KATET_TAK_ONLM table through EF
 * Core's fluent API. Each property gets an explicit column name, and the Id is passed to the
 * HasSequence extension from the LanroNix namespace. The primary key and the single index get
 * fixed database names rather than names EF would generate. Configure runs while the model is
 * built, not on each query.
 */
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
	internal class HmsUrinerKatetTakOnlemMap : IEntityTypeConfiguration<HmsUrinerKatetTakOnlem>
	{
		public void Configure(EntityTypeBuilder<HmsUrinerKatetTakOnlem> builder)
		{
			builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired(true).HasSequence("HMS_URI_KAT_TAK_ONLM_ID");

			builder.Property(p => p.TransactionByUser).HasColumnName("ISLEM_YAPAN");
			builder.Property(p => p.TransactionDate).HasColumnName("ISLEM_TARIHI");
			builder.Property(p => p.Goster).HasColumnName("GOSTER");
			// OnkayitId is the only non-key property marked required here, so EF treats
			// ONKAYIT_SIRANO as NOT NULL whatever the property's CLR nullability is.
			builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO").IsRequired(true);
			builder.Property(p => p.KataterGerekliMi).HasColumnName("KATATER_GEREKLI_MI");
			builder.Property(p => p.KatatereAlternatif).HasColumnName("KATATERE_ALTERNATIF");
			builder.Property(p => p.UygOnceElHijyeni).HasColumnName("UYG_ONCE_EL_HIJYENI");
			builder.Property(p => p.AseptikTeknigeUygun).HasColumnName("ASEPTIK_TEKNIGE_UYGUN");
			builder.Property(p => p.IkiSaglikCalisani).HasColumnName("IKI_SAGLIK_CALISANI");
			builder.Property(p => p.IkinciKisi).HasColumnName("IKINCI_KISI");
			builder.Property(p => p.UygSonraElHijyeni).HasColumnName("UYG_SONRA_EL_HIJYENI");
			builder.Property(p => p.Tarih).HasColumnName("TARIH");
			// TakiliGeldi is the only column here with a length limit, capped at a single
			// character.
			builder.Property(p => p.TakiliGeldi).HasColumnName("TAKILI_GELDI").HasMaxLength(1);

			builder.HasKey(p => p.Id).HasName("HMS_URINER_KATET_TAK_ONLM_PK");
			builder.HasIndex(p => new { p.OnkayitId }).HasDatabaseName("IDXKATETTAKONKSIRA");
			builder.ToTable("HMS_URINER_KATET_TAK_ONLM");
		}
	}
}
