using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class TanilarMap : IEntityTypeConfiguration<Tanilar>
{
    public void Configure(EntityTypeBuilder<Tanilar> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("TANILAR_ID");
        builder.Property(p => p.OnKayitId).HasColumnName("ONKAYIT_SIRANO").IsRequired();
        // The key lets EF Core track rows and find them by Id even though they come from a view.
        builder.HasKey(p => p.Id).HasName("PK_TANILAR");
        builder.ToView("VTANILAR"); // a diagnosis (TANI_ONTANI) and its stay: DssSvc looks diagnoses up by the TANI_ONTANI id
    }
}
