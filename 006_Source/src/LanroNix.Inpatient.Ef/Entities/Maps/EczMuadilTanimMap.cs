/*
 * Maps EczMuadilTanim to ECZ_MUADIL_TANIM, keyed on group and product instead of on a sequence.
 */
using Microsoft.EntityFrameworkCore;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

class EczMuadilTanimMap : IEntityTypeConfiguration<EczMuadilTanim>
{
    public void Configure(EntityTypeBuilder<EczMuadilTanim> builder)
    {
        builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
        builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
        builder.Property(p => p.MuadilGrubu).HasColumnName("MUADIL_GRUBU").IsRequired();
        // Id maps to URUN_SIRANO and has no sequence, so every row needs it set. Paired with
        // MuadilGrubu it lets one product join several groups, as in (5, 12) and (7, 12), but a
        // second (5, 12) breaks the key.
        builder.Property(p => p.Id).HasColumnName("URUN_SIRANO").IsRequired();
        builder.HasKey(p => new { p.MuadilGrubu, p.Id }).HasName("PK_ECZ_MUADIL_TANIM");
        builder.ToTable("ECZ_MUADIL_TANIM");
    }
}
