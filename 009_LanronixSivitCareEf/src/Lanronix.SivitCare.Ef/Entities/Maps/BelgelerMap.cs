/*
 * Maps the Belgeler entity onto the BELGELER table in the default schema, with a named key, a
 * sequence-backed BELGE_NO and two string lengths; EF calls Configure while building the model.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class BelgelerMap : IEntityTypeConfiguration<Belgeler>
    {
        public void Configure(EntityTypeBuilder<Belgeler> builder)
        {
            builder.ToTable("BELGELER");

            builder.HasKey(p => p.Id).HasName("PK_BELGELER");

            // The Id property is stored in BELGE_NO and is filled through HasSequence with
            // GEN_BELGENO, just as EKLER.SIRA_NO uses its own sequence.
            builder.Property(p => p.Id)
                .HasColumnName("BELGE_NO")
                .IsRequired()
                .HasSequence<int>("GEN_BELGENO");

            builder.Property(p => p.KimlikNo)
                .HasColumnName("KIMLIK_NO");

            builder.Property(p => p.Kategori)
                .HasColumnName("KATEGORI");

            builder.Property(p => p.Aciklama).
                HasColumnName("ACIKLAMA");

            // Unlike EKLER.SILINDI, this column has no length or default set here, so a null
            // Silindi is written as null.
            builder.Property(p => p.Silindi).
                HasColumnName("SILINDI");

            builder.Property(p => p.IslemTarihi).
                HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.IslemYapan).
                HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.ProtokolNo).
                HasColumnName("PROTOKOL_NO").HasMaxLength(20);

            builder.Property(p => p.YatPol).
                HasColumnName("YAT_POL").HasMaxLength(1);
        }
    }
}
