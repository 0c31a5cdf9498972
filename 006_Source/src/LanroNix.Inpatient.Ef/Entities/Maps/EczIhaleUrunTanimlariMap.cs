/*
 * Maps EczIhaleUrunTanimlari to ECZ_IHALE_URUN_TANIMLARI. It names each column, limits the text
 * lengths and ties the key to a sequence.
 */
using Microsoft.EntityFrameworkCore;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

class EczIhaleUrunTanimlariMap : IEntityTypeConfiguration<EczIhaleUrunTanimlari>
{
    public void Configure(EntityTypeBuilder<EczIhaleUrunTanimlari> builder)
    {
        // ANALIZ_GRUBU, DONEMSEL_URUN, IHALE_HAZIRLIKTA_HESAPLAMA and SEVIYE_RAPORUNDA_HESAPLAMA
        // each hold at most one character.
        builder.Property(p => p.AnalizGrubu).HasColumnName("ANALIZ_GRUBU").HasMaxLength(1);
        builder.Property(p => p.DonemselUrun).HasColumnName("DONEMSEL_URUN").HasMaxLength(1);
        builder.Property(p => p.IhaleHazirliktaHesaplama).HasColumnName("IHALE_HAZIRLIKTA_HESAPLAMA").HasMaxLength(1);
        // The three quantity columns get no required or length setting here. Their nullability and
        // store type therefore follow EF Core conventions for the entity's property types.
        builder.Property(p => p.KritikMiktar).HasColumnName("KRITIK_MIKTAR");
        builder.Property(p => p.MaksimumMiktar).HasColumnName("MAKSIMUM_MIKTAR");
        builder.Property(p => p.MinimumMiktar).HasColumnName("MINIMUM_MIKTAR");
        builder.Property(p => p.SeviyeRaporundaHesaplama).HasColumnName("SEVIYE_RAPORUNDA_HESAPLAMA").HasMaxLength(1);
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("ECZ_IHALE_URUN_TANIMLARI_ID");
        builder.Property(p => p.SutKodu).HasColumnName("SUT_KODU").HasMaxLength(20);
        // Apart from the key, URUN_IHALE_ADI is the only NOT NULL column in this map, and it holds
        // up to 250 characters.
        builder.Property(p => p.UrunIhaleAdi).HasColumnName("URUN_IHALE_ADI").HasMaxLength(250).IsRequired();
        builder.Property(p => p.UrunTuru).HasColumnName("URUN_TURU");
        builder.HasKey(p => p.Id).HasName("PK_ECZ_IHALE_URUN_TANIMLARI");
        builder.ToTable("ECZ_IHALE_URUN_TANIMLARI");
    }
}
