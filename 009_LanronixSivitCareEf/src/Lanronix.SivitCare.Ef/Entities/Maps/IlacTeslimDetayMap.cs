/*
 * Maps IlacTeslimDetay onto the ILAC_TESLIM_TUTANAGI_DETAY table. Id is a sequence-tied key with a
 * named constraint, and the model declares two lookup indexes, one on ILAC_NO and one on
 * TUTANAK_NO.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IlacTeslimDetayMap : IEntityTypeConfiguration<IlacTeslimDetay>
    {
        public void Configure(EntityTypeBuilder<IlacTeslimDetay> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").HasSequence("ILAC_TESLIM_TUTANAGI_DETAY_ID").IsRequired();
            builder.Property(p => p.TutanakNo).HasColumnName("TUTANAK_NO");
            builder.Property(p => p.IlacNo).HasColumnName("ILAC_NO");
            builder.Property(p => p.Miktar).HasColumnName("MIKTAR");
            // The property names differ from the columns here: TransactionDate reads KAYIT_TARIHI
            // and TransactionByUser reads KAYIT_YAPAN.
            builder.Property(p => p.TransactionDate).HasColumnName("KAYIT_TARIHI");
            builder.Property(p => p.TransactionByUser).HasColumnName("KAYIT_YAPAN");
            builder.Property(p => p.MiadTarihi).HasColumnName("MIAD_TARIHI");

            builder.HasKey(p => p.Id).HasName("PK_ILAC_TESLIM_TUTANAGI_DETAY");
            // HasIndex without IsUnique declares a non-unique index, so several rows may share one
            // ILAC_NO or TUTANAK_NO. HasDatabaseName keeps the names already used in the database.
            builder.HasIndex(p => p.IlacNo).HasDatabaseName("ILAC_TESLIM_TUTANAGI_DETAY_IN");
            builder.HasIndex(p => p.TutanakNo).HasDatabaseName("ILAC_TESLIM_TUTANAGI_DETAY_TN");
            builder.ToTable("ILAC_TESLIM_TUTANAGI_DETAY");
        }
    }
}
