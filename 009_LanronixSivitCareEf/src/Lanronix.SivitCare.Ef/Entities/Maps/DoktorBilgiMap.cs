/*
 * Tells EF Core how the DoktorBilgi entity is stored in the DOKTORBILGILERI table. Each property
 * is paired with an upper-case column name, and many string columns get length limits. The key is
 * named and tied to the DOKTOR_SIRANO sequence, and five single-column indexes are declared. EF
 * Core runs Configure when this configuration is applied while building a context's model, and the
 * result is cached with that model. Edits here therefore reach only newly built models, and, where
 * migrations are used, need a new migration to reach the schema.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// The class is internal, so it can only be applied to a model from inside this assembly.
    /// </summary>
    internal class DoktorBilgiMap : IEntityTypeConfiguration<DoktorBilgi>
    {
        public void Configure(EntityTypeBuilder<DoktorBilgi> builder)
        {
            // The key property Id is stored in SIRANO, not in a column named after the property.
            // HasSequence, from the imported extensions, ties this column to the database sequence
            // named DOKTOR_SIRANO.
            builder.Property(p => p.Id)
                .HasColumnName("SIRANO")
                .IsRequired()
                .HasSequence("DOKTOR_SIRANO");

            // A length set here fixes the column size EF assumes for the schema and for
            // parameters. EF does not trim longer strings, so what happens to them is left to the
            // database column.
            builder.Property(p => p.Adsoyad)
                .HasColumnName("ADSOYAD")
                .HasMaxLength(40);

            builder.Property(p => p.Unvan)
                .HasColumnName("UNVAN")
                .HasMaxLength(30);

            // Columns without HasMaxLength, such as BRANSI, keep the type and size EF's
            // conventions choose for the property's CLR type.
            builder.Property(p => p.Bransi)
                .HasColumnName("BRANSI");

            builder.Property(p => p.Servisi)
                .HasColumnName("SERVISI")
                .HasMaxLength(30);

            builder.Property(p => p.Poliklinik)
                .HasColumnName("POLIKLINIK")
                .HasMaxLength(30);

            // Length 1 allows exactly one character per value, so a two-character string such as
            // "AB" does not fit this column or the other one-character columns below.
            builder.Property(p => p.SaglikKurlunda)
                .HasColumnName("SAGLIK_KURLUNDA")
                .HasMaxLength(1);

            builder.Property(p => p.Goster)
                .HasColumnName("GOSTER");

            builder.Property(p => p.GelenHasta)
                .HasColumnName("GELEN_HASTA");

            builder.Property(p => p.AmeliyatGorevli)
                .HasColumnName("AMELIYAT_GOREVLI")
                .HasMaxLength(1);

            builder.Property(p => p.PolGorevli)
                .HasColumnName("POL_GOREVLI")
                .HasMaxLength(1);

            builder.Property(p => p.DsPuanHesapla)
                .HasColumnName("DS_PUAN_HESAPLA")
                .HasMaxLength(1);

            builder.Property(p => p.SenetYapabilir)
                .HasColumnName("SENET_YAPABILIR")
                .HasMaxLength(1);

            builder.Property(p => p.BugunGorevli)
                .HasColumnName("BUGUN_GOREVLI")
                .HasMaxLength(1);

            builder.Property(p => p.DipNo)
                .HasColumnName("DIP_NO")
                .HasMaxLength(15);

            builder.Property(p => p.KurulBaskani)
                .HasColumnName("KURUL_BASKANI")
                .HasMaxLength(1);

            builder.Property(p => p.DoktorUnvani)
                .HasColumnName("DOKTOR_UNVANI")
                .HasMaxLength(35);

            builder.Property(p => p.SicilNo)
                .HasColumnName("SICIL_NO")
                .HasMaxLength(15);

            // PANELDE_GOSTER is the only one-character column also marked required, so the model
            // treats it as not nullable. Its one-character neighbours instead take nullability
            // from the property type.
            builder.Property(p => p.PaneldeGoster)
                .HasColumnName("PANELDE_GOSTER")
                .HasMaxLength(1)
                .IsRequired();

            builder.Property(p => p.NobetciBsh)
                .HasColumnName("NOBETCI_BSH")
                .HasMaxLength(1);

            builder.Property(p => p.Bashekim)
                .HasColumnName("BASHEKIM")
                .HasMaxLength(1);

            builder.Property(p => p.DefterNo)
                .HasColumnName("DEFTER_NO");

            builder.Property(p => p.KurumHekimi)
                .HasColumnName("KURUM_HEKIMI")
                .HasMaxLength(1);

            builder.Property(p => p.Imza)
                .HasColumnName("IMZA");

            builder.Property(p => p.LabCalis)
                .HasColumnName("LAB_CALIS")
                .HasMaxLength(1);

            builder.Property(p => p.ImzaGoster)
                .HasColumnName("IMZA_GOSTER")
                .HasMaxLength(1);

            builder.Property(p => p.DiplomaNo)
                .HasColumnName("DIPLOMA_NO");

            builder.Property(p => p.Tckimlikno)
                .HasColumnName("TCKIMLIKNO")
                .HasMaxLength(11);

            // LabUnvani and LabUnvan are separate properties on different columns: LAB_UNVANI
            // holds up to 50 characters and LAB_UNVAN up to 25. Swapping them in a query reads the
            // other column.
            builder.Property(p => p.LabUnvani)
                .HasColumnName("LAB_UNVANI")
                .HasMaxLength(50);

            builder.Property(p => p.LabUnvan)
                .HasColumnName("LAB_UNVAN")
                .HasMaxLength(25);

            builder.Property(p => p.DoktorTescilNo)
                .HasColumnName("DOKTOR_TESCIL_NO")
                .HasMaxLength(15);

            builder.Property(p => p.PostaAdresi)
                .HasColumnName("POSTA_ADRESI")
                .HasMaxLength(40);

            builder.Property(p => p.AhbysSaglikKurumu)
                .HasColumnName("AHBYS_SAGLIK_KURUMU");

            builder.Property(p => p.AdetMuayeneErtele)
                .HasColumnName("ADET_MUAYENE_ERTELE");

            builder.Property(p => p.SabahMesai)
                .HasColumnName("SABAH_MESAI");

            builder.Property(p => p.SabahMesaib)
                .HasColumnName("SABAH_MESAIB");

            builder.Property(p => p.OgledensonraMesai)
                .HasColumnName("OGLEDENSONRA_MESAI");

            builder.Property(p => p.OgledensonraMesaib)
                .HasColumnName("OGLEDENSONRA_MESAIB");

            builder.Property(p => p.MuayeneSuresi)
                .HasColumnName("MUAYENE_SURESI");

            builder.Property(p => p.Top10Kullan)
                .HasColumnName("TOP10_KULLAN")
                .HasMaxLength(1);

            builder.Property(p => p.Dializtescilno)
                .HasColumnName("DIALIZTESCILNO")
                .HasMaxLength(15);

            builder.Property(p => p.Drsiralama)
                .HasColumnName("DRSIRALAMA");

            builder.Property(p => p.Ameliyatedilebilir)
                .HasColumnName("AMELIYATEDILEBILIR")
                .HasMaxLength(1);

            builder.Property(p => p.Konsulteedilebilir)
                .HasColumnName("KONSULTEEDILEBILIR")
                .HasMaxLength(1);

            builder.Property(p => p.KurumDisiSevkYapabilir)
                .HasColumnName("KURUM_DISI_SEVK_YAPABILIR")
                .HasMaxLength(1);

            builder.Property(p => p.SabitKurumId)
                .HasColumnName("SABIT_KURUM_ID");

            // Durum is required, so the model treats DURUM as not nullable. It is one of three
            // required columns in this map, with SIRANO and PANELDE_GOSTER.
            builder.Property(p => p.Durum)
                .HasColumnName("DURUM")
                .IsRequired();

            builder.Property(p => p.Gsm)
                .HasColumnName("GSM")
                .HasMaxLength(13);

            // The property is named PersonelId but its column is PER_SIRA_NO. LINQ queries use the
            // property name, and EF translates it to this column.
            builder.Property(p => p.PersonelId)
                .HasColumnName("PER_SIRA_NO");

            builder.Property(p => p.EhuOnayiVerebilir)
                .HasColumnName("EHU_ONAYI_VEREBILIR");

            builder.Property(p => p.EhuOnayiVerebilirMesaiDisi)
                .HasColumnName("EHU_ONAYI_VEREBILIR_MESAIDISI");

            // Declares Id as the primary key and gives the constraint the fixed name
            // PK_DOKTORBILGILERI instead of a name EF would generate.
            builder.HasKey(p => p.Id)
                .HasName("PK_DOKTORBILGILERI");

            // Each of these indexes covers one column and has a fixed database name. None is
            // marked unique, so rows may repeat values in BRANSI, UNVAN, ADSOYAD, BUGUN_GOREVLI or
            // SABIT_KURUM_ID.
            builder.HasIndex(p => p.Bransi)
                .HasDatabaseName("DOKBIL_BRS");

            builder.HasIndex(p => p.Unvan)
                .HasDatabaseName("DOKBIL_UNV");

            builder.HasIndex(p => p.Adsoyad)
                .HasDatabaseName("DOKTORBILGILERI_IDX1");

            // EF expects the index names exactly as written here. Changing one changes the
            // expected name, and a migration would then rename or recreate that index.
            builder.HasIndex(p => p.BugunGorevli)
                .HasDatabaseName("INX_DOKTORBILGILARI_GOREVLI");

            builder.HasIndex(p => p.SabitKurumId)
                .HasDatabaseName("INX_DOKTORBILGILERI_SKI");

            // ToTable can come last because the builder gathers all settings before the model is
            // finalised. Without it, EF would fall back to its default table name for the entity.
            builder.ToTable("DOKTORBILGILERI");

        }
    }
}
