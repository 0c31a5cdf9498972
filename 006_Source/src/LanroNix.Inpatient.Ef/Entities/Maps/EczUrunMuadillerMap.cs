/*
 * Maps EczUrunMuadiller to the ECZ_URUN_MUADILLER table, with two required columns that together
 * form the key.
 */
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Maps;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class EczUrunMuadillerMap : IEntityTypeConfiguration<EczUrunMuadiller>
{
    public void Configure(EntityTypeBuilder<EczUrunMuadiller> builder)
    {
        builder.Property(p => p.MuadilId)
           .HasColumnName("MUADIL_SIRANO")
           .IsRequired();
        
        builder.Property(p => p.Id)
           .HasColumnName("URUN_SIRANO")
           .IsRequired();

        // The key order is Id then MuadilId, and each ordered pair is unique. Nothing here stores
        // or enforces the reverse pair.
        builder.HasKey(p => new { p.Id, p.MuadilId }).HasName("PK_ECZ_URUN_MUADILLER");
        builder.ToTable("ECZ_URUN_MUADILLER");
    }
}
