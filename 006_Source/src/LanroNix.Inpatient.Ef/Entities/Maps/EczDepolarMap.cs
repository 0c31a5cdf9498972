/*
 * Maps EczDepolar to the ECZ_DEPOLAR table, with explicit column names, text length limits, a key
 * tied to the ECZ_DEPO_SIRA sequence, and one index.
 */
using Microsoft.EntityFrameworkCore;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

class EczDepolarMap : IEntityTypeConfiguration<EczDepolar>
{
    public void Configure(EntityTypeBuilder<EczDepolar> builder)
    {
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("ECZ_DEPO_SIRA");
        builder.Property(p => p.DepoAdi).HasColumnName("DEPO_ADI").HasMaxLength(40);
        builder.Property(p => p.DepoIslemTuru).HasColumnName("DEPO_ISLEM_TURU").HasMaxLength(10);
        builder.Property(p => p.DepoTuru).HasColumnName("DEPO_TURU").HasMaxLength(20);
        builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
        builder.Property(p => p.NobetciDepo).HasColumnName("NOBETCI_DEPO");
        builder.Property(p => p.IsbasiSaati).HasColumnName("ISBASI_SAATI");
        builder.Property(p => p.IssonuSaati).HasColumnName("ISSONU_SAATI");
        builder.Property(p => p.CalismaTipi).HasColumnName("CALISMA_TIPI");
        // HasName keeps the primary key constraint named SYS_C0013582 instead of letting EF Core
        // choose its default name, PK_ECZ_DEPOLAR.
        builder.HasKey(p => p.Id).HasName("SYS_C0013582");
        // The index is not unique, so several depots can share one SabitKurumId.
        builder.HasIndex(p => p.SabitKurumId).HasName("INX_ECZ_DEPOLAR_SKI");
        builder.ToTable("ECZ_DEPOLAR");
    }
}
