/*
 * Maps IcSkinNote onto the YB_CILT_NOTLARI table. Id is a required, sequence-tied primary key,
 * each property gets its column name, and there are length limits on YAT_POL and NOTLAR.
 */
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcSkinNoteMap : IEntityTypeConfiguration<IcSkinNote>
    {
        public void Configure(EntityTypeBuilder<IcSkinNote> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").HasSequence("YB_CILT_NOTLARI_SIRANO").IsRequired();
            builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");
            // Notes longer than 500 characters pass through EF Core unchecked, and the database
            // column enforces the limit.
            builder.Property(p => p.Not).HasColumnName("NOTLAR").HasMaxLength(500);
            builder.Property(p => p.TransactionDate).HasColumnName("ISLEM_TARIHI");
            builder.Property(p => p.TransactionByUser).HasColumnName("ISLEM_YAPAN");
            // SILINDI and SILINME_TARIHI are mapped only as plain columns. This map sets no query
            // filter on them, so rows flagged in SILINDI still come back from queries.
            builder.Property(p => p.Deleted).HasColumnName("SILINDI");
            builder.Property(p => p.DeleteDate).HasColumnName("SILINME_TARIHI");

            builder.HasKey(p => p.Id).HasName("PK_YB_CILT_NOTLARI");
            builder.ToTable("YB_CILT_NOTLARI");
        }
    }
}
