/*
 * Maps the Onkayit entity onto the ONKAYIT table, giving each configured property an explicit
 * column name and making Id the primary key PK_ONKAYIT. Unlike the Muadil and OrderSablon maps it
 * declares no indexes, and several property names differ from their columns, so raw queries must
 * use the column names below.
 */
namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;
    using LanroNix.EntityFrameworkCore.Extensions;
    using LanroNix.Inpatient.Ef.Entities;

    internal class OnkayitMap : IEntityTypeConfiguration<Onkayit>
    {
        public void Configure(EntityTypeBuilder<Onkayit> builder)
        {
            builder.Property(p => p.Binano)
                .HasColumnName("BINANO");

            // Cinsiyet is limited to one character; EF Core uses the limit for column and
            // parameter size and does not check values before saving.
            builder.Property(p => p.Cinsiyet)
                .HasColumnName("CINSIYET")
                .HasMaxLength(1);

            builder.Property(p => p.Doktor)
                .HasColumnName("DOKTOR");

            // Geldi and KayitTarihi are marked required, so the model treats their columns as
            // non-nullable.
            builder.Property(p => p.Geldi)
                .HasColumnName("GELDI")
                .IsRequired();

            builder.Property(p => p.KayitTarihi)
                .HasColumnName("KAYIT_TARIHI")
                .IsRequired();

            builder.Property(p => p.DosyaAcmaTarih)
                .HasColumnName("DOSYA_ACMA_TARIH");

            // KimlikId is stored in a column named KIMLIK_NO, so renaming the property does not
            // rename the column.
            builder.Property(p => p.KimlikId)
                .HasColumnName("KIMLIK_NO")
                .IsRequired();

            builder.Property(p => p.PolSer)
                .HasColumnName("POL_SER")
                .IsRequired();

            builder.Property(p => p.PolSerAlt)
                .HasColumnName("POL_SER_ALT")
                .IsRequired();

            builder.Property(p => p.ProtokolNo)
                .HasColumnName("PROTOKOL_NO");

            builder.Property(p => p.SabitKurumId)
                .HasColumnName("SABIT_KURUM_ID");

            // SIRA_NO holds the key, and the HasSequence extension receives the sequence name
            // ONKAYIT_SIRANO.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ONKAYIT_SIRANO");

            builder.Property(p => p.YatPol)
                .HasColumnName("YAT_POL")
                .HasMaxLength(1);

            builder.Property(p => p.YProtokolNo)
                .HasColumnName("YPROTOKOL_NO");

            // DosyaKilitli maps to DOSYA_KILITLE, a column name that does not follow the property
            // name.
            builder.Property(p => p.DosyaKilitli)
                .HasColumnName("DOSYA_KILITLE");

            builder.Property(p => p.CikisTarihi)
                .HasColumnName("CIKIS_TARIHI");

            builder.Property(p => p.CikisDurumu)
                .HasColumnName("CIKIS_DURUMU");

            builder.Property(p => p.DogumTarihi)
                .HasColumnName("DOGUM_TARIHI");

            builder.Property(p => p.YattigiServis)
                .HasColumnName("YATTIGI_SERVIS");

            builder.Property(p => p.HastaHemsiresi)
                .HasColumnName("HASTA_HEMSIRESI");

            // KurumId is stored in KURUM_KODU, and SabitKurumId uses SABIT_KURUM_ID, so the two
            // are separate columns.
            builder.Property(p => p.KurumId)
                .HasColumnName("KURUM_KODU");

            builder.HasKey(p => p.Id)
                .HasName("PK_ONKAYIT");

            builder.ToTable("ONKAYIT");
        }
    }
}
