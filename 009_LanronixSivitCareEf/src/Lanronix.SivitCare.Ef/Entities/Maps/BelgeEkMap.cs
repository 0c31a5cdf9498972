/*
 * Maps the BelgeEk entity onto the EKLER table in the BELGE schema for Entity Framework Core. EF
 * runs Configure while it builds the model, and Configure only sets metadata: the table and key
 * names, a column name for every property, string lengths, one column type and one default value.
 * Because each property gets an explicit column name, a property name can differ from its column
 * name, as the Raldeza and MedulaEvrekTur properties do.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class BelgeEkMap : IEntityTypeConfiguration<BelgeEk>
    {
        public void Configure(EntityTypeBuilder<BelgeEk> builder)
        {
            // The second argument is the schema, so queries and migrations target BELGE.EKLER
            // rather than the default schema.
            builder.ToTable("EKLER", "BELGE");

            builder.HasKey(x => x.Id)
                .HasName("PK_EKLER");

            // SIRA_NO is made NOT NULL and is filled through the HasSequence extension with the
            // sequence name GEN_EKLER_SIRANO; how values are drawn is decided inside that
            // extension.
            builder.Property(x => x.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence<int>("GEN_EKLER_SIRANO");

            builder.Property(x => x.BelgeNo)
                .HasColumnName("BELGE_NO")
                .IsRequired();

            builder.Property(x => x.BelgeAdi)
                .HasColumnName("BELGE_ADI")
                .HasMaxLength(200);

            builder.Property(x => x.Yil)
                .HasColumnName("YIL");

            builder.Property(x => x.DosyaTuru)
                .HasColumnName("DOSYA_TURU");

            builder.Property(x => x.DosyaUzanti)
                .HasColumnName("DOSYA_UZANTI")
                .HasMaxLength(5);

            // BLOB goes to the provider as the literal column type, so it must be a type name the
            // target database accepts; EF does not translate it.
            builder.Property(x => x.Belge)
                .HasColumnName("BELGE")
                .HasColumnType("BLOB");

            builder.Property(x => x.Tarayici)
                .HasColumnName("TARAYICI")
                .HasMaxLength(200);

            builder.Property(x => x.Dpi)
                .HasColumnName("DPI");

            builder.Property(x => x.Renk)
                .HasColumnName("RENK");

            builder.Property(x => x.KayitTarihi)
                .HasColumnName("KAYIT_TARIHI");

            // If Silindi is left null on a new entity, EF leaves the column out of the INSERT and
            // the database stores the default 'F'; any value that is set is sent as it is.
            // HasMaxLength(1) sizes the column for one character.
            builder.Property(x => x.Silindi)
                .HasColumnName("SILINDI")
                .HasMaxLength(1)
                .HasDefaultValue("F");

            builder.Property(x => x.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(x => x.Yol)
                .HasColumnName("YOL")
                .HasMaxLength(500);

            builder.Property(x => x.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            builder.Property(x => x.BelgeSiralama)
                .HasColumnName("BELGE_SIRALAMA");

            builder.Property(x => x.Bid)
                .HasColumnName("BID")
                .HasMaxLength(40);

            builder.Property(x => x.WebTaramaTur)
                .HasColumnName("WEB_TARAMA_TUR");

            // The Raldeza properties map to the KRMD columns, so raw SQL against this table must
            // use the column names, not the property names.
            builder.Property(x => x.RaldezaInsoturumId)
                .HasColumnName("KRMDINSOTURUMID");

            builder.Property(x => x.RaldezaInsdate)
                .HasColumnName("KRMDINSDATE");

            builder.Property(x => x.RaldezaLastupoturumId)
                .HasColumnName("KRMDLASTUPOTURUMID");

            builder.Property(x => x.RaldezaLastupdate)
                .HasColumnName("KRMDLASTUPDATE");

            builder.Property(x => x.RaldezaVersiyon)
                .HasColumnName("KRMDVERSIYON");

            builder.Property(x => x.MedulaEvrekTur)
                .HasColumnName("MEDULA_EVRAK_TURU");

            // FILE_PATH and FILE_FULL_PATH allow up to 3999 characters; HasMaxLength sets the
            // column size in the model, but EF does not trim or check longer strings before
            // saving, so the database decides what happens to them.
            builder.Property(x => x.FilePath)
                .HasColumnName("FILE_PATH")
                .HasMaxLength(3999);

            builder.Property(x => x.FileFullPath)
                .HasColumnName("FILE_FULL_PATH")
                .HasMaxLength(3999);

            builder.Property(x => x.FileSize)
                .HasColumnName("FILE_SIZE");

            builder.Property(x => x.FilePasswordSalt)
                .HasColumnName("FILE_PASSWORD_SALT")
                .HasMaxLength(1000);

            builder.Property(x => x.FileCategory)
                .HasColumnName("FILE_CATEGORY");
        }
    }
}
