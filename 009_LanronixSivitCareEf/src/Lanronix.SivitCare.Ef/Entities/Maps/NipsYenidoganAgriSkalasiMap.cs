/*
 * Maps NipsYenidoganAgriSkalasi onto NIPS_YENIDOGAN_AGRI_SKALASI. Six assessment items are each
 * stored twice: once as a whole-number column and once as a matching _DIGER text column of up to
 * 100 characters. Each row also holds a parent reference in UST_SIRA_NO, a required TUR, a SKOR,
 * and the user and session that entered it. A block of KRMD-prefixed columns holds further session
 * ids, timestamps and a version number.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class NipsYenidoganAgriSkalasiMap : IEntityTypeConfiguration<NipsYenidoganAgriSkalasi>
    {
        public void Configure(EntityTypeBuilder<NipsYenidoganAgriSkalasi> builder)
        {
            // Every numeric column in this file uses precision 38 and scale 0, so it holds whole
            // numbers of up to 38 digits. SIRA_NO is also tied to the
            // NIPS_YENIDOGAN_AGRI_SKALASIID sequence.
            builder.Property(e => e.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence<int>("NIPS_YENIDOGAN_AGRI_SKALASIID").HasPrecision(38, 0);
            // UST_SIRA_NO and TUR are the only required columns apart from the key.
            builder.Property(e => e.UstSiraNo).HasColumnName("UST_SIRA_NO").IsRequired().HasPrecision(38, 0);
            builder.Property(e => e.Tur).HasColumnName("TUR").IsRequired().HasPrecision(38, 0);
            builder.Property(e => e.YuzIfadesi).HasColumnName("YUZ_IFADESI").HasPrecision(38, 0);
            builder.Property(e => e.Aglama).HasColumnName("AGLAMA").HasPrecision(38, 0);
            builder.Property(e => e.SolunumSekli).HasColumnName("SOLUNUM_SEKLI").HasPrecision(38, 0);
            builder.Property(e => e.Kollar).HasColumnName("KOLLAR").HasPrecision(38, 0);
            builder.Property(e => e.Bacaklar).HasColumnName("BACAKLAR").HasPrecision(38, 0);
            builder.Property(e => e.UyanikHali).HasColumnName("UYANIK_HALI").HasPrecision(38, 0);
            builder.Property(e => e.YuzIfadesiDiger).HasColumnName("YUZ_IFADESI_DIGER").HasMaxLength(100);
            builder.Property(e => e.AglamaDiger).HasColumnName("AGLAMA_DIGER").HasMaxLength(100);
            builder.Property(e => e.SolunumSekliDiger).HasColumnName("SOLUNUM_SEKLI_DIGER").HasMaxLength(100);
            builder.Property(e => e.KollarDiger).HasColumnName("KOLLAR_DIGER").HasMaxLength(100);
            builder.Property(e => e.BacaklarDiger).HasColumnName("BACAKLAR_DIGER").HasMaxLength(100);
            builder.Property(e => e.UyanikHaliDiger).HasColumnName("UYANIK_HALI_DIGER").HasMaxLength(100);
            builder.Property(e => e.IslemYapan).HasColumnName("ISLEM_YAPAN").HasPrecision(38, 0);
            // TIMESTAMP(6) keeps fractional seconds to six digits, that is, to the microsecond.
            // KRMDINSDATE and KRMDLASTUPDATE use the same type.
            builder.Property(e => e.IslemTarihi).HasColumnName("ISLEM_TARIHI").HasColumnType("TIMESTAMP(6)");
            builder.Property(e => e.OturumKodu).HasColumnName("OTURUM_KODU").HasPrecision(38, 0);
            builder.Property(e => e.Skor).HasColumnName("SKOR").HasPrecision(38, 0);
            builder.Property(e => e.KrmdinsOturumId).HasColumnName("KRMDINSOTURUMID").HasPrecision(38, 0);
            builder.Property(e => e.KrmdinsDate).HasColumnName("KRMDINSDATE").HasColumnType("TIMESTAMP(6)");
            // The Raldeza-prefixed properties map to KRMD-prefixed columns, so a search by column
            // name will not find the property names.
            builder.Property(e => e.RaldezaLastupOturumId).HasColumnName("KRMDLASTUPOTURUMID").HasPrecision(38, 0);
            builder.Property(e => e.RaldezaLastUpdate).HasColumnName("KRMDLASTUPDATE").HasColumnType("TIMESTAMP(6)");
            builder.Property(e => e.RaldezaVersiyon).HasColumnName("KRMDVERSIYON").HasPrecision(38, 0);
            builder.HasKey(e => e.Id).HasName("NIPS_YENIDOGAN_AGRI_SKALASI_PK");
            builder.ToTable("NIPS_YENIDOGAN_AGRI_SKALASI");
        }
    }
}
