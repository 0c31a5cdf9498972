/*
 * Maps YbIntobasyonTakip to YB_INTOBASYON_TAKIP, with Id as key PK_YB_INTOBASYON_TAKIP from the
 * YB_INTOBASYON_TAKIP_ID sequence. Besides the required ONKAYIT_ID link, every column is optional:
 * specialty and route as text, two procedure date and diagnosis pairs, and three integer flags.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class YbIntobasyonTakipMap : IEntityTypeConfiguration<YbIntobasyonTakip>
{
    public void Configure(EntityTypeBuilder<YbIntobasyonTakip> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("YB_INTOBASYON_TAKIP_ID");
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_ID").IsRequired();
        // Specialty and route are capped at 100 characters each.
        builder.Property(p => p.Uzmanlikalani).HasColumnName("UZMANLIKALANI").HasMaxLength(100);
        builder.Property(p => p.AlinmisYol).HasColumnName("ALINMIS_YOL").HasMaxLength(100);
        // Orotracheal and tracheostomy each have a nullable date and a diagnosis name of at most
        // 250 characters.
        builder.Property(p => p.OrotrakealTarih).HasColumnName("OROTRAKEAL_TARIH");
        builder.Property(p => p.OrotrakealTaniAdi).HasColumnName("OROTRAKEAL_TANI_ADI").HasMaxLength(250);
        builder.Property(p => p.TrakeostomiTarih).HasColumnName("TRAKEOSTOMI_TARIH");
        builder.Property(p => p.TrakeostomiTaniAdi).HasColumnName("TRAKEOSTOMI_TANI_ADI").HasMaxLength(250);
        // These three integer flags are nullable and get no further constraints here.
        builder.Property(p => p.BuyukDereceyeOne).HasColumnName("BUYUK_DERECEYE_ONE");
        builder.Property(p => p.EndikasyonYokIskemiyer).HasColumnName("ENDIKASYON_YOK_ISKEMIYER");
        builder.Property(p => p.IyilesmeDestegi).HasColumnName("IYILESME_DESTEGI");
        builder.HasKey(p => p.Id).HasName("PK_YB_INTOBASYON_TAKIP");
        builder.ToTable("YB_INTOBASYON_TAKIP");
    }
}
