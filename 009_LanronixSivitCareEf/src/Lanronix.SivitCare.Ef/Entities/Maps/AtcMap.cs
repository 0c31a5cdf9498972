/*
 * Maps the Atc entity onto the ATC table with column names, length limits and three named indexes.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class AtcMap : IEntityTypeConfiguration<Atc>
    {
        public void Configure(EntityTypeBuilder<Atc> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired() ;
            builder.Property(p => p.AtcAdi).HasColumnName("ATC").HasMaxLength(1000);
            builder.Property(p => p.AtcKodu).HasColumnName("ATC_KODU").HasMaxLength(100);
            builder.Property(p => p.Goster).HasColumnName("GOSTER");
            builder.Property(p => p.BarkodNo).HasColumnName("BARKOD_NO").HasMaxLength(15);
            builder.Property(p => p.EtkenMadde).HasColumnName("ETKEN_MADDE").HasMaxLength(500);

            // NDX_ATCADI and NDX_ATCBARKOD are not unique, so several rows may share a name or a
            // barcode.
            builder.HasIndex(p => p.AtcAdi).HasDatabaseName("NDX_ATCADI");
            builder.HasIndex(p => p.BarkodNo).HasDatabaseName("NDX_ATCBARKOD");
            // There is no HasKey call, so EF Core takes Id as the key by its naming convention.
            // This unique index named PK_ATC is set on that same column.
            builder.HasIndex(p => p.Id).HasDatabaseName("PK_ATC").IsUnique();

            builder.ToTable("ATC");
            return;
        }
    }
}
