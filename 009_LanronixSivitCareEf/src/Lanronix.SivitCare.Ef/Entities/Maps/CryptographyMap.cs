/*
 * Maps Cryptography to CRYPTOGRAPHY, holding patient identity and stay details per ONKAYIT_ID row.
 * Id is key PK_CRYPTOGRAPHY with the CRYPTOGRAPHY_ID sequence. Apart from Id, only OnkayitId and
 * EkleneTarih are marked required, so the remaining columns depend on their property types.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class CryptographyMap : IEntityTypeConfiguration<Cryptography>
{
    public void Configure(EntityTypeBuilder<Cryptography> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("CRYPTOGRAPHY_ID");
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_ID").IsRequired();
        builder.Property(p => p.ServisAdi).HasColumnName("SERVIS_ADI").HasMaxLength(100);
        builder.Property(p => p.HastaAdi).HasColumnName("HASTA_ADI").HasMaxLength(100);
        builder.Property(p => p.HastaSoyadi).HasColumnName("HASTA_SOYADI").HasMaxLength(100);
        // The national ID column is capped at 11 characters and gender at 10.
        builder.Property(p => p.TcKimlikNo).HasColumnName("TC_KIMLIK_NO").HasMaxLength(11);
        builder.Property(p => p.Cinsiyet).HasColumnName("CINSIYET").HasMaxLength(10);
        // Age gets no length or required setting here.
        builder.Property(p => p.Yas).HasColumnName("YAS");
        builder.Property(p => p.HastaTuru).HasColumnName("HASTA_TURU").HasMaxLength(50);
        // Diagnosis name allows up to 250 characters, the widest text column in this table.
        builder.Property(p => p.TaniAdi).HasColumnName("TANI_ADI").HasMaxLength(250);
        builder.Property(p => p.HastaUyumBarkod).HasColumnName("HASTA_UYUM_BARKOD").HasMaxLength(50);
        builder.Property(p => p.EkleneTarih).HasColumnName("EKLENE_TARIH").IsRequired();
        builder.Property(p => p.Deleted).HasColumnName("DELETED");
        builder.HasKey(p => p.Id).HasName("PK_CRYPTOGRAPHY");
        builder.ToTable("CRYPTOGRAPHY");
    }
}
