/*
 * Maps Kullanicilar to KULLANICILAR with a sequence-backed SIRA_NO key, length caps on the
 * AD_SOYAD, TCKIMLIK_NO and STOK_DEPONO columns, and an index on SABIT_KURUM_ID.
 */
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class KullanicilarMap : IEntityTypeConfiguration<Kullanicilar>
{
    public void Configure(EntityTypeBuilder<Kullanicilar> builder)
    {
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence("KULLANICI_SIRANO");
        builder.Property(p => p.FullName).HasColumnName("AD_SOYAD").HasMaxLength(60);
        builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
        // TCKIMLIK_NO is capped at 11 characters here, while KimlikBilgileriMap allows 12 for its
        // column of the same name.
        builder.Property(p => p.TcKimlikNo).HasColumnName("TCKIMLIK_NO").HasMaxLength(11);
        builder.Property(p => p.Turu).HasColumnName("TURU");
        builder.Property(p => p.StokDepono).HasColumnName("STOK_DEPONO").HasMaxLength(80);

        builder.HasKey(p => p.Id).HasName("PK_KULLANICILAR");

        // INX_KULLANICILAR_SKI supports lookups by SabitKurumId. Because IsUnique is not called,
        // the index is non-unique, and many users may share one value.
        builder.HasIndex(p => p.SabitKurumId)
            .HasName("INX_KULLANICILAR_SKI");

        builder.ToTable("KULLANICILAR");
    }
}
