/*
 * Maps the GlaskowKomaSkala entity onto the GLASKOW_KOMA_SKALA table when EF Core applies this
 * configuration to a model builder. Configure gives each property an explicit upper-case column
 * name and ties the Id key to the GLASKOW_KOMA_SKALA_ID sequence through the HasSequence
 * extension. It marks Id and OnkayitId as required and names the primary key constraint and one
 * index. Properties without IsRequired keep the nullability of their CLR types.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class GlaskowKomaSkalaMap : IEntityTypeConfiguration<GlaskowKomaSkala>
    {
        public void Configure(EntityTypeBuilder<GlaskowKomaSkala> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("GLASKOW_KOMA_SKALA_ID");

            // OnkayitId is required and is also indexed below, so every row must carry it and
            // lookups by it can use GLASKOW_KOMA_SKALA_IDX1.
            builder.Property(p => p.OnkayitId)
                .HasColumnName("ONKAYIT_SIRANO")
                .IsRequired();

            builder.Property(p => p.EriskinPediatrik)
                .HasColumnName("ERISKIN_PEDIATRIK");

            builder.Property(p => p.EriskinGozacma)
                .HasColumnName("ERISKIN_GOZACMA");

            builder.Property(p => p.EriskinVebralY)
                .HasColumnName("ERISKIN_VEBRAL_Y");

            builder.Property(p => p.EriskinMotorY)
                .HasColumnName("ERISKIN_MOTOR_Y");

            builder.Property(p => p.PediatrikGozacma)
                .HasColumnName("PEDIATRIK_GOZACMA");

            builder.Property(p => p.PediatrikVebralY)
                .HasColumnName("PEDIATRIK_VEBRAL_Y");

            builder.Property(p => p.PediatrikMotorY)
                .HasColumnName("PEDIATRIK_MOTOR_Y");

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            builder.Property(p => p.HayatiTehlike)
                .HasColumnName("HAYATI_TEHLIKE");

            builder.Property(p => p.KayitTarihi)
                .HasColumnName("KAYIT_TARIHI");

            builder.Property(p => p.SkorlamaId)
                .HasColumnName("SKORLAMA_ID");

            builder.Property(p => p.Sedasyon)
                .HasColumnName("SEDASYON");

            // The property name contains a non-ASCII letter and does not match the column name
            // letter for letter. HasColumnName keeps the database column fixed even if the
            // property is renamed.
            builder.Property(p => p.BeyinOlumDegerlendirmeYapıldı)
                .HasColumnName("BEYIN_OLUMU_DEGERLEN_YAPILDI");

            builder.HasKey(p => p.Id)
                .HasName("PK_GLASKOW_KOMA_SKALA");

            builder.HasIndex(p => p.OnkayitId)
                .HasDatabaseName("GLASKOW_KOMA_SKALA_IDX1");

            builder.ToTable("GLASKOW_KOMA_SKALA");
        }
    }
}
