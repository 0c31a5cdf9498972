/*
 * Maps Clinic to table CLINIC, with Id as primary key PK_CLINIC and the CLINIC_ID sequence named
 * for it. Only Id is marked required.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class ClinicMap : IEntityTypeConfiguration<Clinic>
{
    public void Configure(EntityTypeBuilder<Clinic> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("CLINIC_ID");
        // Code is limited to 50 characters and name to 250; amount, connection type and display
        // flag get no length or required setting, so they follow their property types.
        builder.Property(p => p.Kodu).HasColumnName("KODU").HasMaxLength(50);
        builder.Property(p => p.Adi).HasColumnName("ADI").HasMaxLength(250);
        builder.Property(p => p.Tutar).HasColumnName("TUTAR");
        builder.Property(p => p.BaglantiTuru).HasColumnName("BAGLANTI_TURU");
        builder.Property(p => p.Goster).HasColumnName("GOSTER");
        builder.HasKey(p => p.Id).HasName("PK_CLINIC");
        builder.ToTable("CLINIC");
    }
}
