/*
 * Maps the Kurum entity to the KURUMLAR table, naming each column explicitly and tying Id to
 * SIRA_NO.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Model;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    class KurumMap : IEntityTypeConfiguration<Kurum>
    {
        public void Configure(EntityTypeBuilder<Kurum> builder)
        {
            builder.Property(p => p.GrupTipId).HasColumnName("GRUP_KODU");
            builder.Property(p => p.KurumKodu).HasMaxLength(1).HasColumnName("KURUM_KODU");
            builder.Property(p => p.KurumAdi).HasColumnName("KURUM_ADI");
            builder.Property(p => p.EfaturaGrubuS).IsRequired().HasColumnName("EFATURA_GRUBU");
            // No HasKey call appears, so Id becomes the key through EF Core's naming convention;
            // HasSequence comes from the project's extension namespace.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("KURUM_SIRANO");

            builder.ToTable("KURUMLAR");
        }
    }
}
