/*
 * Maps KkdPaketDetay onto KKD_PAKET_DETAY with explicit column names, a sequence-backed key named
 * PK_KKD_PAKET_DETAY and length limits on its text columns.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class KkdPaketDetayMap : IEntityTypeConfiguration<KkdPaketDetay>
{
    public void Configure(EntityTypeBuilder<KkdPaketDetay> builder)
    {
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence(seqName: "KKD_PAKET_DETAY_ID");

        builder.Property(p => p.PaketKodu)
            .HasColumnName("PAKET_KODU")
            .IsRequired();

        // HasMaxLength sets the column size used by migrations and parameter sizing, and EF Core
        // does not itself reject longer strings before saving, so the database decides what
        // happens to values over 255 characters.
        builder.Property(p => p.Mesaj)
            .HasColumnName("MESAJ")
            .HasMaxLength(255);

        builder.Property(p => p.Tur)
            .HasColumnName("TUR")
            .IsRequired();

        builder.Property(p => p.Siralama)
            .HasColumnName("SIRALAMA");

        builder.Property(p => p.YonlendirmeTuru)
            .HasColumnName("YONLENDIRME_TURU");

        // KosulAdim and KosulDeger share the same 22-character limit, and a change to either
        // column's size in the database needs the matching change here.
        builder.Property(p => p.KosulAdim)
            .HasColumnName("KOSUL_ADIM")
            .HasMaxLength(22);

        builder.Property(p => p.KosulDeger)
            .HasColumnName("KOSUL_DEGER")
            .HasMaxLength(22);

        builder.HasKey(p => p.Id)
            .HasName("PK_KKD_PAKET_DETAY");

        builder.ToTable("KKD_PAKET_DETAY");
    }
}
