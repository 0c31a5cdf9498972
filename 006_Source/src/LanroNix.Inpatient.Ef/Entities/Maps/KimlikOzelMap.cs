/*
 * Maps KimlikOzel to KIMLIK_OZEL, keyed by KIMLIK_NO, with the photo stored in HASTA_FOTO.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class KimlikOzelMap : IEntityTypeConfiguration<KimlikOzel>
{
    public void Configure(EntityTypeBuilder<KimlikOzel> builder)
    {
        // No sequence is attached here, unlike KimlikBilgileriMap's key on a column of the same
        // name.
        builder.Property(p => p.Id).HasColumnName("KIMLIK_NO").IsRequired();
        builder.Property(p => p.HastaFoto).HasColumnName("HASTA_FOTO");

        builder.HasKey(p => p.Id).HasName("PK_KIMLIKOZEL");

        builder.ToTable("KIMLIK_OZEL");
    }
}
