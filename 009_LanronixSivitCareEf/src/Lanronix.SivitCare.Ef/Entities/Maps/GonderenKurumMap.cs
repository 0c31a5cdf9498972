/*
 * Maps the GonderenKurum entity to the GONDEREN_KURUM table, giving each property an explicit
 * column, tying the required Id key to the GONDEREN_SIRANO sequence through HasSequence, and
 * naming the primary key PK_GONDERENKURUM.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class GonderenKurumMap : IEntityTypeConfiguration<GonderenKurum>
    {
        public void Configure(EntityTypeBuilder<GonderenKurum> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("GONDEREN_SIRANO");

            builder.Property(p => p.Turu)
                .HasColumnName("TURU");

            // Caps KurumAdi at 200 characters, both in the model and in any schema built from it.
            builder.Property(p => p.KurumAdi)
                .HasColumnName("KURUM_ADI")
                .HasMaxLength(200);

            builder.Property(p => p.Goster)
                .HasColumnName("GOSTER");

            builder.HasKey(p => p.Id)
                .HasName("PK_GONDERENKURUM");

            builder.ToTable("GONDEREN_KURUM");
        }
    }
}
