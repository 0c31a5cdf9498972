/*
 * Maps the Definitions entity onto the TANIMLAMALAR table for EF Core: Configure gives each
 * property its column name, caps Aciklama at 4000 characters, makes Id the primary key with a
 * sequence name attached, and declares two named indexes.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class DefinitionsMap : IEntityTypeConfiguration<Definitions>
    {
        public void Configure(EntityTypeBuilder<Definitions> builder)
        {
            // Id is stored in SIRA_NO and is also the key set below; the sequence name is passed
            // unchanged to the imported HasSequence extension.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("TANIMLAMALAR_SIRANO");

            builder.Property(p => p.Aciklama)
                .HasColumnName("ACIKLAMA")
                .HasMaxLength(4000);

            builder.Property(p => p.Grup)
                .HasColumnName("GRUP");

            builder.Property(p => p.Goster)
                .HasColumnName("GOSTER");
                
            builder.Property(p => p.SabitKurumId)
                .HasColumnName("SABIT_KURUM_ID");

            builder.HasKey(p => p.Id
                ).HasName("PK_TANIMLAMALAR"
                );

            // Grup leads this composite index, so it can serve lookups filtered by Grup alone or
            // by Grup and Id together.
            builder.HasIndex(p => new
            {
                p.Grup,
                p.Id
            }).HasDatabaseName("IDX$$_425A0004");
            
            builder.HasIndex(p => p.SabitKurumId)
                .HasDatabaseName("INX_TANIMLAMALAR_SKI");


            builder.ToTable("TANIMLAMALAR");
        }
    }
}
