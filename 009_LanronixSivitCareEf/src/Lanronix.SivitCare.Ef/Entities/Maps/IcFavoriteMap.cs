/*
 * Maps the IcFavorite entity to the IC_FAVORITE table for Entity Framework Core, with an
 * upper-case column for each property and ID as the primary key.
 */
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
	public class IcFavoriteMap : IEntityTypeConfiguration<IcFavorite>
	{
		public void Configure(EntityTypeBuilder<IcFavorite> builder)
		{
			builder.Property(p => p.Id).HasColumnName("ID").IsRequired(true).HasSequence("IC_FAVORITE_SEQ");

			builder.Property(p => p.UserId).HasColumnName("USERID");
			builder.Property(p => p.RefType).HasColumnName("REFTYPE");
			builder.Property(p => p.RefId).HasColumnName("REFID");
			// Order is stored in the SORTBY column, not a column named after the property.
			builder.Property(p => p.Order).HasColumnName("SORTBY");
			builder.Property(p => p.ShortcutName).HasColumnName("SHORTCUTNAME").HasMaxLength(100);
			builder.Property(p => p.Config).HasColumnName("CONFIG");

			// The key constraint is named IC_FAVORITE_PK rather than given EF Core's default name.
			builder.HasKey(p => p.Id).HasName("IC_FAVORITE_PK");
			builder.ToTable("IC_FAVORITE");
		}
	}
}
