/*
 * Maps SkrsAdres onto the SKRSADRESLER table with explicit column names and a required Adi of at
 * most 200 characters. Seviye and UstId are also required. The map adds a named primary key and
 * one single-column index each on Adi, Kodu, Seviye and UstId.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class SkrsAdresMap : IEntityTypeConfiguration<SkrsAdres>
    {
        public void Configure(EntityTypeBuilder<SkrsAdres> builder)
        {
            // Unlike the sequence-backed maps, Id has no HasSequence call, so how its value is
            // produced is left to EF Core conventions for the key's type.
            builder.Property(p => p.Id)
              .HasColumnName("ID")
              .IsRequired()
              ;

            builder.Property(p => p.Adi)
              .HasColumnName("ADI")
              .HasMaxLength(200)
              .IsRequired();

            builder.Property(p => p.Kodu).
                HasColumnName("KODU");

            builder.Property(p => p.Seviye).
                HasColumnName("SEVIYE").
                IsRequired();

            builder.Property(p => p.UstId).
                HasColumnName("UST_ID").
                IsRequired();

            builder.Property(p => p.Goster).
                HasColumnName("GOSTER");



            builder.HasKey(p => p.Id)
                .HasName("PK_SKRSADRESLER");


            builder.HasIndex(p => p.Adi)
                .HasDatabaseName("SKRSADRESLER_ADI");

            builder.HasIndex(p => p.Kodu)
                .HasDatabaseName("SKRSADRESLER_KODU");

            builder.HasIndex(p => p.Seviye)
                .HasDatabaseName("SKRSADRESLER_SEVIYE");

            // UstId has its own index for lookups by that value, and because it is required, every
            // row must carry one.
            builder.HasIndex(p => p.UstId)
                .HasDatabaseName("SKRSADRESLER_USTID");

            builder.ToTable("SKRSADRESLER");
        }
    }
}
