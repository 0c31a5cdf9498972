/*
 * Maps KimlikOzel to the KIMLIK_OZEL table. It holds a photo column and the columns tracking who
 * stored or changed the photo, and when.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class KimlikOzelMap : IEntityTypeConfiguration<KimlikOzel>
{
    public void Configure(EntityTypeBuilder<KimlikOzel> builder)
    {
        // Unlike KimlikBilgiMap, no sequence is attached to this Id.
        builder.Property(p => p.Id).HasColumnName("KIMLIK_NO").IsRequired();
        // The explicit BLOB column type fixes how the photo bytes are stored, rather than leaving
        // the store type to the provider's default.
        builder.Property(p => p.HastaFoto).HasColumnName("HASTA_FOTO").HasColumnType("BLOB");
        builder.Property(p => p.HastafotoKayiteden).HasColumnName("HASTAFOTO_KAYITEDEN");
        builder.Property(p => p.HastafotoKayittarihi).HasColumnName("HASTAFOTO_KAYITTARIHI");
        builder.Property(p => p.HastafotoDegistiren).HasColumnName("HASTAFOTO_DEGISTIREN");
        builder.Property(p => p.HastafotoDegistirmetarihi).HasColumnName("HASTAFOTO_DEGISTIRMETARIHI");

        builder.HasKey(p => p.Id).HasName("PK_KIMLIKOZEL");

        builder.ToTable("KIMLIK_OZEL");
    }
}
