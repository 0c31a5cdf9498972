/*
 * Maps the KestirmeKod entity to the KESTIRME_KOD table. It has a sequence-backed Id, two
 * 12-character code columns and a named primary key.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class KestirmeKodMap : IEntityTypeConfiguration<KestirmeKod>
{
    public void Configure(EntityTypeBuilder<KestirmeKod> builder)
    {
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("KESTIRMEKOD_SIRANO");
        builder.Property(p => p.TetkikKodu).HasColumnName("TETKIK_KODU");
        // The 12-character limits on both code columns are model metadata; longer strings are not
        // cut by EF.
        builder.Property(p => p.Kestirmekod).HasColumnName("KESTIRME_KOD").HasMaxLength(12);
        builder.Property(p => p.PaketTetkik).HasColumnName("PAKET_TETKIK").HasMaxLength(12);

        builder.HasKey(p => p.Id).HasName("PK_KESTIRMEKOD");

        builder.ToTable("KESTIRME_KOD");
    }
}
