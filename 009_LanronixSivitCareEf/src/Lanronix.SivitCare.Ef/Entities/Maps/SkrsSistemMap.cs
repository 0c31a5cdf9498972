/*
 * Maps SkrsSistem to the SKRSSISTEMLER table, giving each property its column name and capping
 * several text columns. The entity key Id is stored in SBRS_SISTEM_NO, the same column name
 * SkrsSabitMap uses for the first part of its key, but no relationship between the two entities is
 * configured here. Apart from the key, nothing is marked required and no index or constraint name
 * is set, so nullability follows each property's CLR type and the primary key gets EF Core's
 * default constraint name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps {
    public class SkrsSistemMap : IEntityTypeConfiguration<SkrsSistem> {
        public void Configure(EntityTypeBuilder<SkrsSistem> builder) {
            // ToTable and HasKey share one line, and either call can move because EF Core does not
            // depend on their order.
            builder.ToTable("SKRSSISTEMLER"); builder.HasKey(x => x.Id);

            builder.Property(x => x.Id).IsRequired().HasColumnName("SBRS_SISTEM_NO");
            builder.Property(x => x.Aktif).HasColumnName("AKTIF");

            builder.Property(x => x.SistemAdi).HasMaxLength(100).HasColumnName("SISTEM_ADI");
            builder.Property(x => x.SistemKodu).HasMaxLength(100).HasColumnName("SISTEM_KODU");
            builder.Property(x => x.Aciklama).HasMaxLength(100).HasColumnName("ACIKLAMA");

            builder.Property(x => x.SurumNo).HasColumnName("SURUM_NO");
            builder.Property(x => x.TabloAdi).HasMaxLength(100).HasColumnName("TABLO_ADI");
            builder.Property(x => x.Guncelleme).HasColumnName("GUNCELLEME");

            builder.Property(x => x.SonGuncellemeTarihi).HasColumnName("SON_GUNCELLEME_TARIHI");
            // MesajTarih and SistemTarih are capped at 20 characters, while the other capped text
            // columns allow 100, so the generated schema will not hold longer values here.
            builder.Property(x => x.MesajTarih).HasMaxLength(20).HasColumnName("MESAJ_TARIH");
            builder.Property(x => x.SistemTarih).HasColumnName("SISTEM_TARIH").HasMaxLength(20);

            builder.Property(x => x.KayitSayisi).HasColumnName("KAYIT_SAYISI");
            builder.Property(x => x.BasariliKayit).HasColumnName("BASARILI_KAYIT");
            builder.Property(x => x.BasarisizKayit).HasColumnName("BASARISIZ_KAYIT");
            builder.Property(x => x.SistemGuncellemeTarihi).HasColumnName("SISTEM_GUNCELLEME_TARIHI");
            builder.Property(x => x.SistemGuncellemeSirasi).HasColumnName("SISTEM_GUNCELLEME_SIRASI");

            builder.Property(x => x.TabloGuncellemeTarihi).HasColumnName("TABLO_GUNCELLEME_TARIHI");
            builder.Property(x => x.GuncellemeGun).HasColumnName("GUNCELLEME_GUN");
            builder.Property(x => x.GuncellemeAralik).HasColumnName("GUNCELLEME_ARALIK");

            builder.Property(x => x.VeriGuncellemeTarihi).HasColumnName("VERI_GUNCELLEME_TARIHI");
            builder.Property(x => x.GuncellemeTarihi).HasColumnName("GUNCELLEME_TARIHI");

            builder.Property(x => x.GosterimSirasi).HasColumnName("GOSTERIM_SIRASI");

            builder.Property(x => x.OlusturmaTarihi).HasColumnName("OLUSTURULMA_TARIHI");
            builder.Property(x => x.PasifeAlinmaTarihi).HasColumnName("PASIFE_ALINMA_TARIHI");
            builder.Property(x => x.GuncellemeSirasi).HasColumnName("GUNCELLEME_SIRASI");

        }
    }
}
