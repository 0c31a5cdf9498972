/*
 * Maps AnamnezBilgi onto the ANAMNEZ_BILGI table, renames each property to its upper-case column,
 * and keys the rows on SIRA_NO.
 */
#nullable disable
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Lanronix.SivitCare.Ef.Entities;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
	public class AnamnezBilgiMap : IEntityTypeConfiguration<AnamnezBilgi>
	{
		public void Configure(EntityTypeBuilder<AnamnezBilgi> builder)
		{
			builder.ToTable("ANAMNEZ_BILGI");
			// No HasName call is made, so the primary key constraint takes EF Core's default name.
			builder.HasKey(x => x.Id);
			builder.Property(x => x.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("ANAMNEZ_BILGI_ID");
			// UstId is capped at 25 characters; no other column in this map has a length limit.
			builder.Property(x => x.UstId).HasColumnName("UST_ID").HasMaxLength(25);
			builder.Property(x => x.KimlikNo).HasColumnName("KIMLIK_NO");
			builder.Property(x => x.DoktorId).HasColumnName("DOKTOR");
			builder.Property(x => x.IslemTarihi).HasColumnName("ISLEM_TARIHI");
			builder.Property(x => x.IslemYapan).HasColumnName("ISLEM_YAPAN");
			builder.Property(x => x.OturumKodu).HasColumnName("OTURUM_KODU");
			builder.Property(x => x.SilmeTarihi).HasColumnName("SILME_TARIHI");
			builder.Property(x => x.Silen).HasColumnName("SILEN");
		}
	}
}
