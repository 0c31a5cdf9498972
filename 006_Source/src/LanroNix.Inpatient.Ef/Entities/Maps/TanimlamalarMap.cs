/*
 * Maps the Tanimlamalar entity onto the TANIMLAMALAR table. Id gets TANIMLAMALAR_SIRANO through
 * HasSequence, SabitKurumId gets an index, and the two text columns get length caps of 4000 and
 * 10.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{

    class TanimlamalarMap : IEntityTypeConfiguration<Tanimlamalar>
    {

        public void Configure(EntityTypeBuilder<Tanimlamalar> builder)
        {

            builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(4000);
            // Only Id is marked IsRequired here, so every other column follows the nullability of
            // its CLR type.
            builder.Property(p => p.Goster).HasColumnName("GOSTER");
            builder.Property(p => p.Grup).HasColumnName("GRUP");
            builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("TANIMLAMALAR_SIRANO");
            builder.Property(p => p.Kod).HasColumnName("KOD").HasMaxLength(10);

            // Primary Key
            builder.HasKey(p => p.Id).HasName("PK_TANIMLAMALAR");

            // Indexes
            builder.HasIndex(p => p.SabitKurumId).HasName("INX_TANIMLAMALAR_SKI");

            builder.ToTable("TANIMLAMALAR");
        }
    }
}
