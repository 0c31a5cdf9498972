/*
 * Maps the NutrisyonelSiniflama entity onto the NUTRISYONEL_SINIFLAMA table, one property per
 * column, with the key SIRA_NO drawn from the NUTRISYONEL_SINIFLAMA_ID sequence. Measurement
 * columns use FLOAT(126), timestamps use TIMESTAMP(6), and the remaining numeric columns are set
 * to whole-number precision. No index besides the key is declared.
 */
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class NutrisyonelSiniflamaMap : IEntityTypeConfiguration<NutrisyonelSiniflama>
    {
        public void Configure(EntityTypeBuilder<NutrisyonelSiniflama> builder)
        {
            builder.ToTable("NUTRISYONEL_SINIFLAMA");

            // Only Id is marked required here. Whether the other columns accept null follows from
            // the nullability of their CLR property types under EF Core convention.
            builder.HasKey(x => x.Id).HasName("PK_NUTRISYONEL_SINIFLAMA");

            builder.Property(e => e.Id)
                   .HasColumnName("SIRA_NO")
                   .IsRequired()
                   .HasSequence("NUTRISYONEL_SINIFLAMA_ID")
                   .HasPrecision(38, 0);

            builder.Property(e => e.OnkayitNo).HasPrecision(38, 0).HasColumnName("ONKAYIT_NO");
            builder.Property(e => e.SinifTipi).HasPrecision(38, 0).HasColumnName("SINIF_TIPI");
            // FLOAT(126) is passed to the provider as the literal store type, so it must stay
            // valid for the target database.
            builder.Property(e => e.YgAgirlik).HasColumnType("FLOAT(126)").HasColumnName("YG_AGIRLIK");
            builder.Property(e => e.YgSaglikAgirlik).HasColumnType("FLOAT(126)").HasColumnName("YG_SAGLIK_AGIRLIK");
            builder.Property(e => e.YgBoy).HasColumnType("FLOAT(126)").HasColumnName("YG_BOY");
            builder.Property(e => e.YgSaglikBoy).HasColumnType("FLOAT(126)").HasColumnName("YG_SAGLIK_BOY");
            builder.Property(e => e.BgAgirlik).HasColumnType("FLOAT(126)").HasColumnName("BG_AGIRLIK");
            builder.Property(e => e.BgSaglikBoy).HasColumnType("FLOAT(126)").HasColumnName("BG_SAGLIK_BOY");
            builder.Property(e => e.Malnutrisyon).HasPrecision(38, 0).HasColumnName("MALNUTRISYON");
            // TIMESTAMP(6) keeps six fractional-second digits, which is microseconds, for example
            // 10:15:30.123456.
            builder.Property(e => e.KayitTarihi).HasColumnType("TIMESTAMP(6)").HasColumnName("KAYIT_TARIHI");
            builder.Property(e => e.KayitYapan).HasPrecision(38, 0).HasColumnName("KAYIT_YAPAN");
            builder.Property(e => e.OturumKodu).HasPrecision(38, 0).HasColumnName("OTURUM_KODU");
            builder.Property(e => e.IslemTarihi).HasColumnType("TIMESTAMP(6)").HasColumnName("ISLEM_TARIHI");
            builder.Property(e => e.IslemYapan).HasPrecision(38, 0).HasColumnName("ISLEM_YAPAN");
            builder.Property(e => e.BasCevresi).HasColumnType("FLOAT(126)").HasColumnName("BAS_CEVRESI");
            builder.Property(e => e.GogusCevresi).HasColumnType("FLOAT(126)").HasColumnName("GOGUS_CEVRESI");
            builder.Property(e => e.KrmdinsOturumId).HasPrecision(38, 0).HasColumnName("KRMDINSOTURUMID");
            builder.Property(e => e.KrmdinsDate).HasColumnType("TIMESTAMP(6)").HasColumnName("KRMDINSDATE");
            // These Raldeza-named properties map to KRMD-prefixed columns, the same as
            // KRMDINSOTURUMID and KRMDINSDATE above.
            builder.Property(e => e.RaldezaLastupOturumId).HasPrecision(38, 0).HasColumnName("KRMDLASTUPOTURUMID");
            builder.Property(e => e.RaldezaLastUpdate).HasColumnType("TIMESTAMP(6)").HasColumnName("KRMDLASTUPDATE");
            builder.Property(e => e.RaldezaVersiyon).HasPrecision(38, 0).HasColumnName("KRMDVERSIYON");

            // A maximum length of 1 limits YAT_POL to a single character.
            builder.Property(e => e.YatPol).HasMaxLength(1).HasColumnName("YAT_POL");

            // Precision 10 with scale 0 allows whole numbers up to 9,999,999,999, far fewer digits
            // than the 38 used for the other numeric columns.
            builder.Property(e => e.ProtokolNo).HasPrecision(10, 0).HasColumnName("PROTOKOL_NO");
        }


    }
}
