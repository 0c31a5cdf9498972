/*
 * Maps Kullanici onto KULLANICILAR, giving each text field a column name and a length limit and
 * drawing the key from the KULLANICILAR_SIRANO sequence. Unlike the other maps here, the key and
 * the GirisAd index get no explicit database names.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class KullaniciMap : IEntityTypeConfiguration<Kullanici>
{
    public void Configure(EntityTypeBuilder<Kullanici> builder)
    {
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence(seqName: "KULLANICILAR_SIRANO");

        builder.Property(p => p.AdSoyad)
            .HasColumnName("AD_SOYAD")
            .HasMaxLength(60);

        builder.Property(p => p.GirisAd)
            .HasColumnName("GIRIS_AD")
            .HasMaxLength(40);

        builder.Property(p => p.GirisSifre)
            .HasColumnName("GIRIS_SIFRE")
            .HasMaxLength(40);

        builder.Property(p => p.GirisSifre2)
            .HasColumnName("GIRIS_SIFRE2")
            .HasMaxLength(100);

        builder.Property(p => p.Email)
            .HasColumnName("EMAIL")
            .HasMaxLength(60);

        builder.Property(p => p.Goster)
            .HasColumnName("GOSTER");

        builder.Property(p => p.SabitKurumId)
            .HasColumnName("SABIT_KURUM_ID");

        builder.Property(p => p.TcKimlikNo)
            .HasColumnName("TCKIMLIK_NO")
            .HasMaxLength(11);

        builder.Property(p => p.YogunBakimTakip)
            .HasColumnName("YOGUN_BAKIM_TAKIP")
            .HasMaxLength(1);

        builder.Property(p => p.Turu)
            .HasColumnName("TURU");

        // Without HasName the primary key takes EF Core's conventional constraint name, PK_
        // followed by the table name.
        builder.HasKey(r => r.Id);

        // The index on GirisAd is not unique and has no explicit name, so EF Core names it by
        // convention from the table and column; lookups by GirisAd can use it, but two rows may
        // share a value.
        builder.HasIndex(x => x.GirisAd);

        builder.ToTable("KULLANICILAR");
    }
}
