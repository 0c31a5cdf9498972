/*
 * Configures SkrsMeslek for the SKRSMESLEKLER table, with column names, required flags, a named
 * primary key and four named single-column indexes. Calling ToTable last is harmless, because EF
 * Core applies all builder calls to one model regardless of their order.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps {
    internal class SkrsMeslekMap : IEntityTypeConfiguration<SkrsMeslek>
    {
        public void Configure(EntityTypeBuilder<SkrsMeslek> builder)
        {
            builder.Property(p => p.Id).IsRequired().HasColumnName("ID");
            // Adi is required and capped at 500 characters; EF Core uses the cap to shape the
            // column in the schema and does not check it on save.
            builder.Property(p => p.Adi).IsRequired().HasMaxLength(500).HasColumnName("ADI");
            builder.Property(p => p.Kodu).HasColumnName("KODU");
            builder.Property(p => p.UstId).IsRequired().HasColumnName("UST_ID");
            builder.Property(p => p.Aktif).IsRequired().HasColumnName("AKTIF");
            builder.Property(p => p.GosterimSirasi).HasColumnName("GOSTERIM_SIRASI");
            builder.Property(p => p.IskurKodu).HasColumnName("ISKUR_KODU");
            builder
                .HasKey(p => p.Id) 
                .HasName("PK_SKRSMESLEKLER");

            builder 
                .HasIndex(p => p.Adi) 
                .HasDatabaseName("SKRSMESLEKLER_ADI");

            builder
                 .HasIndex(p => p.Aktif)
                 .HasDatabaseName("SKRSMESLEKLER_AKTIF");

            builder
               .HasIndex(p => p.Kodu)
               .HasDatabaseName("SKRSMESLEKLER_KODU");

            // None of these indexes is marked unique, so duplicate names, codes, parent ids or
            // flags are allowed.
            builder
              .HasIndex(p => p.UstId)
              .HasDatabaseName("SKRSMESLEKLER_UID");
            builder.ToTable("SKRSMESLEKLER");
        }
    }
}
