/*
 * Maps TaniNanda to the TANI_NANDA table, with a key on SIRA_NO that is backed by a sequence.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class TaniNandaMap : IEntityTypeConfiguration<TaniNanda>
    {
        public void Configure(EntityTypeBuilder<TaniNanda> builder)
        {
            builder.Property(p => p.Id).IsRequired().HasColumnName("SIRA_NO").HasSequence<int>("TANI_NANDA_SIRANO");
            // Kodu and UstKodu share a 10-character cap, so every value that fits Kodu also fits
            // UstKodu; nothing here makes Kodu unique, because the key is SIRA_NO.
            builder.Property(p => p.Kodu).IsRequired().HasMaxLength(10).HasColumnName("KODU");
            builder.Property(p => p.UstKodu).HasMaxLength(10).HasColumnName("UST_KODU");
            builder.Property(p => p.Adi).HasMaxLength(100).HasColumnName("ADI");
            builder.Property(p => p.Aktif).HasColumnName("AKTIF");
            builder
                .HasKey(p => p.Id)
                .HasName("PK_TANINANDA_SIRANO");

            builder.ToTable("TANI_NANDA");
        }
    }
}
