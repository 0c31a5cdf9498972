/*
 * Configures EF Core's mapping of DytHastaRasyon to the DYT_RASYON table. The SIRA_NO key is
 * sequence-linked, and RASYON_TARIHI and REF_ID are the only other required columns. The remaining
 * ten columns keep conventional size and nullability, with the primary key named and one
 * three-column index declared. Several properties carry Id in their names, but only Id is a key
 * here; no relationships to other entities are configured.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class DytHastaRasyonMap : IEntityTypeConfiguration<DytHastaRasyon>
    {
        public void Configure(EntityTypeBuilder<DytHastaRasyon> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("DYT_RASYON_ID");

            builder.Property(p => p.RasyonTarihi)
                .HasColumnName("RASYON_TARIHI")
                .IsRequired();

            builder.Property(p => p.RefId)
                .HasColumnName("REF_ID")
                .IsRequired();

            // OnkayitId is stored in ONKAYIT_SIRANO, so queries written against the property read
            // that column.
            builder.Property(p => p.OnkayitId)
                .HasColumnName("ONKAYIT_SIRANO");

            builder.Property(p => p.Tur)
                .HasColumnName("TUR");

            builder.Property(p => p.BeslenmeSekli)
                .HasColumnName("BESLENME_SEKLI");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            builder.Property(p => p.DagitimYeri)
                .HasColumnName("DAGITIM_YERI");

            builder.Property(p => p.KayitTarihi)
                .HasColumnName("KAYIT_TARIHI");

            builder.Property(p => p.Kilit)
                .HasColumnName("KILIT");

            builder.Property(p => p.RasyonOgun)
                .HasColumnName("RASYON_OGUN");

            builder.HasKey(p => p.Id)
                .HasName("PK_DYT_RASYON");

            // The index leads with TUR, then RASYON_TARIHI, then REF_ID. Filters on TUR, or on TUR
            // with RASYON_TARIHI, can use it, while a filter on REF_ID alone does not match its
            // leading column.
            builder.HasIndex(p => new { p.Tur, p.RasyonTarihi, p.RefId })
                .HasDatabaseName("DYT_RASYON_SART");

            builder.ToTable("DYT_RASYON");
        }
    }
}
