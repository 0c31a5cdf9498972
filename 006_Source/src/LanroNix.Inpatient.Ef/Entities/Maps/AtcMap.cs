/*
 * Configures how EF Core stores the Atc entity in the ATC table. Each property is bound to an
 * upper-case column name. Id is required and is the primary key named PK_ATC. Its values come from
 * the ATC_SIRANO sequence through the project's HasSequence<int> extension. Only the three text
 * columns get length limits.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class AtcMap : IEntityTypeConfiguration<Atc>
{
    public void Configure(EntityTypeBuilder<Atc> builder)
    {
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired()
            .HasSequence<int>("ATC_SIRANO");

        // Adi is stored in a column named ATC, the same name as the table, and the column is sized
        // for 1000 characters.
        builder.Property(p => p.Adi).HasColumnName("ATC").HasMaxLength(1000);

        builder.Property(p => p.BarkodNo).HasColumnName("BARKOD_NO").HasMaxLength(15);

        builder.Property(p => p.EtkinMaddeKodu).HasColumnName("ETKIN_MADDE_KODU").HasMaxLength(10);

        builder.Property(p => p.SgkReceteTuru).HasColumnName("SGK_RECETE_TURU");

        builder.Property(p => p.Goster).HasColumnName("GOSTER");

        builder.Property(p => p.EtkenMadde).HasColumnName("ETKEN_MADDE");

        builder.Property(p => p.IlacJenerikKodu).HasColumnName("ILAC_JENERIK_KODU");

        builder.Property(p => p.HasAktifPasif).HasColumnName("HASAKTIFPASIF");

        builder.Property(p => p.YatanOdenme).HasColumnName("YATANODENME");

        builder.HasKey(p => p.Id).HasName("PK_ATC");

        builder.ToTable("ATC");
    }
}
