/*
 * Maps Culture to CULTURE, recording per ONKAYIT_ID whether a culture was taken, its type and
 * result, and when it was added and completed. Id is key PK_CULTURE with the CULTURE_ID sequence.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class CultureMap : IEntityTypeConfiguration<Culture>
{
    public void Configure(EntityTypeBuilder<Culture> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("CULTURE_ID");
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_ID").IsRequired();
        // Taken flag, type and result get no length or required setting, so their mapping follows
        // the property types.
        builder.Property(p => p.KulturAlindiMi).HasColumnName("KULTUR_ALINDI_MI");
        builder.Property(p => p.KulturTipi).HasColumnName("KULTUR_TIPI");
        builder.Property(p => p.KulturSonucu).HasColumnName("KULTUR_SONUCU");
        builder.Property(p => p.EkleneTarih).HasColumnName("EKLENE_TARIH").IsRequired();
        // Completion date is not marked required here, unlike EkleneTarih.
        builder.Property(p => p.TamamlanmaTarih).HasColumnName("TAMAMLANMA_TARIH");
        builder.Property(p => p.Deleted).HasColumnName("DELETED");
        builder.HasKey(p => p.Id).HasName("PK_CULTURE");
        builder.ToTable("CULTURE");
    }
}
