/*
 * Maps EczUrunBaskaKurum to ECZ_URUN_BASKA_KURUM, with a sequence-backed key and two lookup
 * indexes.
 */
using Microsoft.EntityFrameworkCore;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

class EczUrunBaskaKurumMap : IEntityTypeConfiguration<EczUrunBaskaKurum>
{
    public void Configure(EntityTypeBuilder<EczUrunBaskaKurum> builder)
    {
        builder.Property(p => p.ButceTuru).HasColumnName("BUTCE_TURU").HasMaxLength(1);
        builder.Property(p => p.DepoNo).HasColumnName("DEPO_NO");
        builder.Property(p => p.FisId).HasColumnName("FIS_ID");
        builder.Property(p => p.GirisDetayNo).HasColumnName("GIRIS_DETAY_NO");
        builder.Property(p => p.Miktar).HasColumnName("MIKTAR");
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("ECZ_URUN_BASKAKURUM_SIRANO");
        builder.Property(p => p.Yil).HasColumnName("YIL");
        // The primary key constraint keeps the name SYS_C0013347, as set by HasName.
        builder.HasKey(p => p.Id).HasName("SYS_C0013347");
        // GIRIS_DETAY_NO and YIL are indexed separately and neither index is unique, so several
        // rows may share a GirisDetayNo or a Yil.
        builder.HasIndex(p => p.GirisDetayNo).HasName("ECZ_EUBK_GIRIS_DETAY_NO");
        builder.HasIndex(p => p.Yil).HasName("ECZ_URUNBASKAKURUMYILX");
        builder.ToTable("ECZ_URUN_BASKA_KURUM");
    }
}
