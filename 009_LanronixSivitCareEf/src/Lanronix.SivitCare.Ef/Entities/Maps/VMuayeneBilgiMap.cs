/*
 * Maps the VMuayeneBilgi entity onto the VMUAYENEBILGISI table for EF Core. Configure runs when
 * this configuration is applied to the model builder. It binds each property to an upper-case
 * column, marks the columns that may not be null and caps string lengths. It then declares Id as
 * the primary key under a fixed constraint name. No state is kept, and the builder passed in is
 * the only thing changed.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable
#pragma warning disable

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class VMuayeneBilgiMap : IEntityTypeConfiguration<VMuayeneBilgi>
    {
        public void Configure(EntityTypeBuilder<VMuayeneBilgi> builder)
        {
            // Id is the SIRA_NO column and, further down, the primary key. IsRequired makes it
            // non-nullable in the model, so every row must carry it.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired();
            builder.Property(p => p.Durum).HasColumnName("DURUM");
            builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO").IsRequired();
            // HasMaxLength(1) here and on the other one-character columns sets the column size
            // used by migrations and the parameter size EF sends. EF itself does not trim a longer
            // value; the database decides what happens to it.
            builder.Property(p => p.Yatis).HasColumnName("YATIS").HasMaxLength(1);
            builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
            builder.Property(p => p.Konsultasyon).HasColumnName("KONSULTASYON").HasMaxLength(2);
            // PolSer and PolSerAlt are required, like KimlikNo, so their columns are non-nullable
            // in the model.
            builder.Property(p => p.PolSer).HasColumnName("POL_SER").IsRequired();
            builder.Property(p => p.PolSerAlt).HasColumnName("POL_SER_ALT").IsRequired();
            builder.Property(p => p.Doktor).HasColumnName("DOKTOR");
            builder.Property(p => p.Polprotokolno).HasColumnName("POLPROTOKOLNO");
            builder.Property(p => p.Yatprotokolno).HasColumnName("YATPROTOKOLNO");
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");
            builder.Property(p => p.Dosyakilitli).HasColumnName("DOSYAKILITLI").HasMaxLength(1);
            builder.Property(p => p.Dosyaadli).HasColumnName("DOSYAADLI").HasMaxLength(1);
            builder.Property(p => p.OnkProtokol).HasColumnName("ONK_PROTOKOL");
            builder.Property(p => p.DefterNo).HasColumnName("DEFTER_NO");
            builder.Property(p => p.RandevuSaati).HasColumnName("RANDEVU_SAATI");
            // KayitTarihi is required. CikisTarihi, ServisCikisTarihi and Dosyakabultarihi below
            // have no IsRequired call, so their nullability follows their property types.
            builder.Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI").IsRequired();
            builder.Property(p => p.CikisTarihi).HasColumnName("CIKIS_TARIHI");
            builder.Property(p => p.ServisCikisTarihi).HasColumnName("SERVIS_CIKIS_TARIHI");
            builder.Property(p => p.Dosyakabultarihi).HasColumnName("DOSYAKABULTARIHI");
            builder.Property(p => p.CikisDurumu).HasColumnName("CIKIS_DURUMU");
            // Text columns in this block get lengths from 2 to 200. Properties without
            // HasMaxLength, such as Geldi and Kontrol, keep the provider's default size.
            builder.Property(p => p.Dosyayiacan).HasColumnName("DOSYAYIACAN").HasMaxLength(60);
            builder.Property(p => p.Dosyayikabuleden).HasColumnName("DOSYAYIKABULEDEN").HasMaxLength(60);
            builder.Property(p => p.Geldi).HasColumnName("GELDI");
            builder.Property(p => p.Kontrol).HasColumnName("KONTROL");
            builder.Property(p => p.GrupAdi).HasColumnName("GRUP_ADI").HasMaxLength(200);
            builder.Property(p => p.KurumAdi).HasColumnName("KURUM_ADI").HasMaxLength(140);
            builder.Property(p => p.TamamlayiciKurumAdi).HasColumnName("TAMAMLAYICI_KURUM_ADI").HasMaxLength(140);
            builder.Property(p => p.EfaturaGrubu).HasColumnName("EFATURA_GRUBU").HasMaxLength(2);
            builder.Property(p => p.Kurumil).HasColumnName("KURUMIL").HasMaxLength(15);
            builder.Property(p => p.Kurumilce).HasColumnName("KURUMILCE").HasMaxLength(30);
            builder.Property(p => p.Servisadi).HasColumnName("SERVISADI").HasMaxLength(50);
            builder.Property(p => p.Servisaltadi).HasColumnName("SERVISALTADI").HasMaxLength(100);
            builder.Property(p => p.Doktorunvani).HasColumnName("DOKTORUNVANI").HasMaxLength(30);
            builder.Property(p => p.Doktoradi).HasColumnName("DOKTORADI").HasMaxLength(150);
            builder.Property(p => p.Odano).HasColumnName("ODANO").HasMaxLength(6);
            builder.Property(p => p.YatakNo).HasColumnName("YATAK_NO").HasMaxLength(6);
            builder.Property(p => p.BaglantiliModul).HasColumnName("BAGLANTILI_MODUL");
            builder.Property(p => p.DosyaTuru).HasColumnName("DOSYATURU");
            builder.Property(p => p.OtoKayit).HasColumnName("OTO_KAYIT");
            builder.Property(p => p.NeIcin).HasColumnName("NE_ICIN");
            builder.Property(p => p.TahutnameSenet).HasColumnName("TAHUTNAME_SENET").HasMaxLength(1);
            builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");

            // The key constraint is named SYS_SIRANO00388, so DDL generated by EF uses that name
            // instead of the default PK_ form.
            builder.HasKey(p => p.Id).HasName("SYS_SIRANO00388");

            // The table name is set last, but the order of these builder calls does not matter,
            // because each one only edits the model.
            builder.ToTable("VMUAYENEBILGISI");
        }
    }
}
