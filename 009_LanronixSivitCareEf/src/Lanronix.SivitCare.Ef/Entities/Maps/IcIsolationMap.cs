/*
 * Maps IcIsolation onto the YB_IZALASYON table. It gives every property an explicit column name, a
 * SIRA_NO key tied to the YB_IZALASYON_SIRANO sequence, a named primary key constraint and two
 * lookup indexes.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcIsolationMap : IEntityTypeConfiguration<IcIsolation>
    {
        public void Configure(EntityTypeBuilder<IcIsolation> builder)
        {
            builder.Property(p => p.Id)
                   .HasColumnName("SIRA_NO")
                   .IsRequired(true)
                   .HasSequence<int>("YB_IZALASYON_SIRANO");

            builder.Property(p => p.IzalasyonIhtiyac)
                   .HasColumnName("IZALASYON_IHTIYAC");

            builder.Property(p => p.IzalasyonSekli)
                   .HasColumnName("IZALASYON_SEKLI");

            builder.Property(p => p.IzalasyonAciklama)
                   .HasColumnName("IZALASYON_ACIKLAMA");

            builder.Property(p => p.YatPol)
                   .HasColumnName("YAT_POL")
                   .HasMaxLength(1);

            builder.Property(p => p.ProtokolNo)
                   .HasColumnName("PROTOKOL_NO");

            // Deleted and DeleteDate are mapped as ordinary columns; this map sets no query filter
            // on them, so nothing here hides rows by SILINDI.
            builder.Property(p => p.Deleted)
                   .HasColumnName("SILINDI");

            builder.Property(p => p.DeleteDate)
                   .HasColumnName("SILINME_TARIHI");

            builder.Property(p => p.TransactionDate)
                   .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.TransactionByUser)
                   .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.OturumId)
                   .HasColumnName("OTURUM_KODU");

            builder.HasKey(p => p.Id)
                   .HasName("PK_YB_IZALASYON");

            // YatPol and ProtokolNo are indexed separately, not as one composite index. Neither
            // index is unique, so the same value may appear in many rows.
            builder.HasIndex(p => p.YatPol)
                   .HasDatabaseName("INX_YB_IZALASYON_YAT_POL");

            builder.HasIndex(p => p.ProtokolNo)
                   .HasDatabaseName("INX_YB_IZALASYON_PROTOKOL_NO");

            builder.ToTable("YB_IZALASYON");
        }
    }
}
