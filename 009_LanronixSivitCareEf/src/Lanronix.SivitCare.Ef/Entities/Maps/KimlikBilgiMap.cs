/*
 * Maps the KimlikBilgi entity to the KIMLIK_BILGILERI table. It names every column and sets length
 * limits on the text fields. It marks the name, surname and Cinsiyet as required. It declares the
 * key and five named single-column indexes. Every column name is explicit, so renaming a property
 * does not change the database schema.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class KimlikBilgiMap : IEntityTypeConfiguration<KimlikBilgi>
{
    public void Configure(EntityTypeBuilder<KimlikBilgi> builder)
    {
        // Here the key column and its sequence share the name KIMLIK_NO. KimlikOzel uses the same
        // KIMLIK_NO column name for its key.
        builder.Property(p => p.Id).HasColumnName("KIMLIK_NO").IsRequired().HasSequence("KIMLIK_NO");
        builder.Property(p => p.TckimlikNo).HasColumnName("TCKIMLIK_NO").HasMaxLength(12);
        // IsRequired makes HastaAdi, Soyadi and Cinsiyet non-nullable in the model. Saving a
        // record with any of them null fails instead of writing an empty row.
        builder.Property(p => p.HastaAdi).HasColumnName("HASTA_ADI").HasMaxLength(60).IsRequired();
        builder.Property(p => p.Soyadi).HasColumnName("SOYADI").HasMaxLength(60).IsRequired();
        builder.Property(p => p.BabaAdi).HasColumnName("BABA_ADI").HasMaxLength(100);
        builder.Property(p => p.GsicilNo).HasColumnName("GSICIL_NO").HasMaxLength(15);
        builder.Property(p => p.DogumYeri).HasColumnName("DOGUM_YERI");
        builder.Property(p => p.DogumTarihi).HasColumnName("DOGUM_TARIHI");
        builder.Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI");
        builder.Property(p => p.GrupTipi).HasColumnName("GRUP_TIPI");
        builder.Property(p => p.KurumKodu).HasColumnName("KURUM_KODU");
        builder.Property(p => p.KurumIl).HasColumnName("KURUM_IL");
        builder.Property(p => p.KurumIlce).HasColumnName("KURUM_ILCE");
        builder.Property(p => p.Cinsiyet).HasColumnName("CINSIYET").HasMaxLength(1).IsRequired();
        builder.Property(p => p.SubeBolge).HasColumnName("SUBE_BOLGE");
        builder.Property(p => p.AnaAdi).HasColumnName("ANA_ADI").HasMaxLength(60);
        builder.Property(p => p.ArsivNo).HasColumnName("ARSIV_NO");
        builder.Property(p => p.MdogumYeri).HasColumnName("MDOGUM_YERI").HasMaxLength(60);
        builder.Property(p => p.MdogumIl).HasColumnName("MDOGUM_IL").HasMaxLength(30);
        builder.Property(p => p.MdogumIlce).HasColumnName("MDOGUM_ILCE").HasMaxLength(30);
        builder.Property(p => p.Uyrugu).HasColumnName("UYRUGU").HasMaxLength(5);
        builder.Property(p => p.KanGrubu).HasColumnName("KAN_GRUBU");
        builder.Property(p => p.AnneAdi).HasColumnName("ANNE_ADI").HasMaxLength(100);
        builder.Property(p => p.PolArsivNo).HasColumnName("POL_ARSIV_NO");
        builder.Property(p => p.AnneTckimlikNo).HasColumnName("ANNE_TCKIMLIK_NO");
        builder.Property(p => p.Irk).HasColumnName("IRK").HasMaxLength(15);

        builder.HasKey(p => p.Id).HasName("PK_KIMLIKBILGILERI");
        // Each index covers one column and carries the database's existing index name. Changing a
        // name here would make a generated migration drop and recreate the index.
        builder.HasIndex(p => p.HastaAdi).HasDatabaseName("AD");
        builder.HasIndex(p => p.BabaAdi).HasDatabaseName("BAD");
        builder.HasIndex(p => p.KurumKodu).HasDatabaseName("KIMLIK_BILGILERI_KURUMKODU");
        builder.HasIndex(p => p.Soyadi).HasDatabaseName("SAD");
        builder.HasIndex(p => p.TckimlikNo).HasDatabaseName("TCNO");

        // The table mapping comes after the keys and indexes; EF resolves them all against this
        // table when the model is built.
        builder.ToTable("KIMLIK_BILGILERI");

    }
}
