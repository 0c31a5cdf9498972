/*
 * Maps Kurumlar onto KURUMLAR with a key constraint named PK_KURUMLAR, explicit column names, and
 * KURUM_ADI capped at 140 characters.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class KurumlarMap : IEntityTypeConfiguration<Kurumlar>
{
    public void Configure(EntityTypeBuilder<Kurumlar> builder)
    {
        // Unlike the other maps in this document, Id has no HasSequence call, so how its value is
        // produced is left to EF Core's conventions for the key's type.
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired();

        builder.Property(p => p.GrupKodu)
            .HasColumnName("GRUP_KODU");

        builder.Property(p => p.KurumKodu)
            .HasColumnName("KURUM_KODU");

        builder.Property(p => p.KurumAdi)
            .HasColumnName("KURUM_ADI")
            .HasMaxLength(140);

        builder.Property(p => p.Goster)
            .HasColumnName("GOSTER");

        builder.HasKey(p => p.Id)
            .HasName("PK_KURUMLAR");

        builder.ToTable("KURUMLAR");
    }
}
