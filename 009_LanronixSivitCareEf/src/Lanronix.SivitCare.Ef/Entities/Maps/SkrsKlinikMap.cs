/*
 * Maps SkrsKlinik onto the SKRSKLINIKLER table with one column name per property, and puts the key
 * on Id, which is stored in the KODU column. No lengths or required flags are set, so column sizes
 * and nullability follow EF Core conventions for each property's type.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class SkrsKlinikMap : IEntityTypeConfiguration<SkrsKlinik>
    {
        public void Configure(EntityTypeBuilder<SkrsKlinik> builder)
        {
            builder.ToTable("SKRSKLINIKLER");

            // With no HasName call, the key constraint takes EF Core's conventional name,
            // PK_SKRSKLINIKLER.
            builder.HasKey(x => x.Id);

            builder.Property(x => x.Id).HasColumnName("KODU");
            builder.Property(x => x.Aktif).HasColumnName("AKTIF");
            builder.Property(x => x.Ad).HasColumnName("ADI");
            builder.Property(x => x.MhrsAktif).HasColumnName("MHRS_AKTIF");
            builder.Property(x => x.MhrsAdi).HasColumnName("MHRS_ADI");
            builder.Property(x => x.Yandal).HasColumnName("YANDAL");
            builder.Property(x => x.YesilListe).HasColumnName("YESIL_LISTE");
            builder.Property(x => x.MhrsGuncellemeTarihi).HasColumnName("MHRS_GUNCELLEME_TARIHI");
            builder.Property(x => x.CetvelTipi).HasColumnName("CETVEL_TIPI");
            builder.Property(x => x.CetvelTipiAdi).HasColumnName("CETVEL_TIPI_ADI");
            builder.Property(x => x.ParentKodu).HasColumnName("PARENT_KODU");
            builder.Property(x => x.ParentAdi).HasColumnName("PARENT_ADI");
            builder.Property(x => x.GuncellemeTarihi).HasColumnName("GUNCELLEME_TARIHI");
            builder.Property(x => x.GosterimSirasi).HasColumnName("GOSTERIM_SIRASI");
            // Column names are given literally and need not echo the property name;
            // OlusturmaTarihi is stored in OLUSTURULMA_TARIHI.
            builder.Property(x => x.OlusturmaTarihi).HasColumnName("OLUSTURULMA_TARIHI");
            builder.Property(x => x.PasifeAlinmaTarihi).HasColumnName("PASIFE_ALINMA_TARIHI");
            builder.Property(x => x.GuncellemeSirasi).HasColumnName("GUNCELLEME_SIRASI");

        }
    }
}
