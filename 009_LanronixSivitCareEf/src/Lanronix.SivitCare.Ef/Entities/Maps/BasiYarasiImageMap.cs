/*
 * Maps BasiYarasiImage onto BASI_YARASI_IMAGE. Each row holds one required picture along with
 * TakipId, a note of up to 4000 characters and two required audit columns.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class BasiYarasiImageMap : IEntityTypeConfiguration<BasiYarasiImage>
    {
        public void Configure(EntityTypeBuilder<BasiYarasiImage> builder)
        {
            builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("BASI_YARASI_IMAGE_SEQ");
            builder.Property(p => p.TakipId).HasColumnName("TAKIP_ID").IsRequired();
            // The store type is set to BLOB here rather than left for the provider to infer.
            // IsRequired makes the model treat RESIM as non-nullable, so an image row needs
            // picture data.
            builder.Property(p => p.Resim).HasColumnType("BLOB").HasColumnName("RESIM").IsRequired();
            builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(4000);
            builder.Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI").IsRequired();
            builder.Property(p => p.KayitEden).HasColumnName("KAYIT_EDEN").IsRequired();

            builder.HasKey(p => p.Id).HasName("SYS_C00603401");

            builder.ToTable("BASI_YARASI_IMAGE");

            return;
        }
    }
}
