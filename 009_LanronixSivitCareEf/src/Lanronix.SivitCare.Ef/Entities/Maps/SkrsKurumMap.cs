/*
 * Maps the SkrsKurum entity onto the SKRSKURUMLAR table for Entity Framework Core, giving every
 * configured property its upper-case column name. Configure only records model metadata on the
 * builder, and EF Core calls it while building the model, so the order of the calls inside it does
 * not matter. No lengths, required flags or indexes are set, so column types and nullability
 * follow EF Core conventions for each property's CLR type.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps {
    public class SkrsKurumMap : IEntityTypeConfiguration<SkrsKurum> {
        public void Configure(EntityTypeBuilder<SkrsKurum> builder) {
            builder.ToTable("SKRSKURUMLAR");
            builder.HasKey(x => x.Id);

            // The entity key Id is stored in the KODU column, so queries by Id filter on that code
            // column.
            builder.Property(x => x.Id).HasColumnName("KODU");
            builder.Property(x => x.Aktif).HasColumnName("AKTIF");

            builder.Property(x => x.Ad).HasColumnName("ADI");
            builder.Property(x => x.Tip).HasColumnName("KURUM_TIPI");

            builder.Property(x => x.IlKod).HasColumnName("IL_KODU");
            builder.Property(x => x.IlceKod).HasColumnName("ILCE_KODU");
            builder.Property(x => x.KurumIl).HasColumnName("KURUM_IL");
            builder.Property(x => x.KurumIlce).HasColumnName("KURUM_ILCE");
            builder.Property(x => x.KurumTurKod).HasColumnName("KURUM_TUR_KODU");
            builder.Property(x => x.KurumTurAd).HasColumnName("KURUM_TUR_ADI");
            builder.Property(x => x.BasamakSeviye).HasColumnName("BASAMAK_SEVIYESI");
            builder.Property(x => x.BagliKurumKodu).HasColumnName("BAGLI_KURUM_KODU");

            builder.Property(x => x.GuncellemeTarihi).HasColumnName("GUNCELLEME_TARIHI");
            builder.Property(x => x.GosterimSirasi).HasColumnName("GOSTERIM_SIRASI");

            builder.Property(x => x.OlusturmaTarihi).HasColumnName("OLUSTURULMA_TARIHI");
            builder.Property(x => x.PasifeAlinmaTarihi).HasColumnName("PASIFE_ALINMA_TARIHI");
            builder.Property(x => x.GuncellemeSirasi).HasColumnName("GUNCELLEME_SIRASI");

        }
    }

}
