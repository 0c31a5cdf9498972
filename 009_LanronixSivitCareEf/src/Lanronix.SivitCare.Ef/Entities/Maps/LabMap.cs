/*
 * Maps Lab to LAB, with Id as key PK_LAB from the LAB_ID sequence. Each row holds one named test
 * field, its value and result, tied to a required ONKAYIT_ID and date.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class LabMap : IEntityTypeConfiguration<Lab>
{
    public void Configure(EntityTypeBuilder<Lab> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("LAB_ID");
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_ID").IsRequired();
        // Field name is capped at 50 characters, value and result at 100 each.
        builder.Property(p => p.LabAlanAdi).HasColumnName("LAB_ALAN_ADI").HasMaxLength(50);
        builder.Property(p => p.TestDegeri).HasColumnName("TEST_DEGERI").HasMaxLength(100);
        builder.Property(p => p.TestSonucu).HasColumnName("TEST_SONUCU").HasMaxLength(100);
        builder.Property(p => p.EkleneTarih).HasColumnName("EKLENE_TARIH").IsRequired();
        // DELETED is optional; the entity declares it as int?.
        builder.Property(p => p.Deleted).HasColumnName("DELETED");
        builder.HasKey(p => p.Id).HasName("PK_LAB");
        builder.ToTable("LAB");
    }
}
