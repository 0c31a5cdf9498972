/*
 * Maps MedicineActiveIngredient onto ILAC_ETKIN_MADDE, and puts length limits of 50 or 500
 * characters on its text columns. The table is keyed by the ingredient code rather than by the
 * numeric SIRA_NO.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class MedicineActiveIngredientMap : IEntityTypeConfiguration<MedicineActiveIngredient>
    {
        public void Configure(EntityTypeBuilder<MedicineActiveIngredient> builder)
        {
            // EtkinMaddeKodu is the primary key, so it is required, is limited to 10 characters,
            // and no two rows can share the same code.
            builder.Property(p => p.EtkinMaddeKodu).HasColumnName("ETKIN_MADDE_KODU").HasMaxLength(10).IsRequired();
            builder.Property(p => p.EtkinMaddeAdi).HasColumnName("ETKIN_MADDE_ADI").HasMaxLength(500);
            builder.Property(p => p.IcerikMiktari).HasColumnName("ICERIK_MIKTARI").HasMaxLength(50);
            builder.Property(p => p.Form).HasColumnName("FORM").HasMaxLength(50);
            builder.Property(p => p.AdetMiktar).HasColumnName("ADET_MIKTAR").HasMaxLength(50);
            builder.Property(p => p.UzunAdi).HasColumnName("UZUN_ADI").HasMaxLength(500);
            builder.Property(p => p.Aktif).HasColumnName("AKTIF");
            builder.Property(p => p.GuncellemeTarihi).HasColumnName("GUNCELLEME_TARIHI");
            // SIRA_NO is not the key in this table. It is configured as a nullable int with the
            // ILAC_ETKIN_MADDE_SIRANO sequence, and below it gets its own non-unique index,
            // ILAC_ETKIN_MADDE_SRN.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").HasSequence<int?>("ILAC_ETKIN_MADDE_SIRANO");
            builder.Property(p => p.SorgulamaTarihi).HasColumnName("SORGULAMA_TARIHI");
            builder.Property(p => p.YurtDisiTeminli).HasColumnName("YURT_DISI_TEMINLI");

            builder.HasKey(p => p.EtkinMaddeKodu).HasName("PK_ILAC_ETKIN_MADDE");
            builder.HasIndex(p => p.Id).HasDatabaseName("ILAC_ETKIN_MADDE_SRN");

            builder.ToTable("ILAC_ETKIN_MADDE");
        }
    }
}
