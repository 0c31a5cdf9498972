/*
 * Maps the GrupTipi entity to the GRUP_TIPI table with explicit column names and a primary key
 * named PK_GRUP_TIPI. Unlike the neighbouring maps, the Id key is only marked required and gets no
 * HasSequence call.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class GrupTipiMap : IEntityTypeConfiguration<GrupTipi>
    {
        public void Configure(EntityTypeBuilder<GrupTipi> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired();

            builder.Property(p => p.GrupKodu)
                .HasColumnName("GRUP_KODU");

            builder.Property(p => p.GrupAdi)
                .HasColumnName("GRUP_ADI")
                .HasMaxLength(32);

            builder.Property(p => p.Goster)
                .HasColumnName("GOSTER");

            builder.HasKey(p => p.Id)
                .HasName("PK_GRUP_TIPI");

            builder.ToTable("GRUP_TIPI");
        }
    }
}
