/*
 * Maps the OdemTakip entity onto the ODEM_TAKIP table, with SIRA_NO as the key filled from the
 * ODEM_TAKIP_ID sequence. ONKAYIT_SIRANO and KIMLIK_NO are required, and each has its own
 * non-unique index, so rows can be looked up by either.
 */
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class OdemTakipMap : IEntityTypeConfiguration<OdemTakip>
    {
        public void Configure(EntityTypeBuilder<OdemTakip> builder)
        {


            builder.Property(p => p.Id)
          .HasColumnName("SIRA_NO")
          .IsRequired()
          .HasSequence("ODEM_TAKIP_ID");

            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO").IsRequired();
            builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO").IsRequired();
            builder.Property(p => p.Skor).HasColumnName("SKOR");
            builder.Property(p => p.CiltButunlugu).HasColumnName("CILT_BUTUNLUGU");
            builder.Property(p => p.CiltRengi).HasMaxLength(50).HasColumnName("CILT_RENGI");
            builder.Property(p => p.Lokalizasyon).HasColumnName("LOKALIZASYON");
            // The English-named properties TransactionByUser and TransactionDate map to the
            // ISLEM_YAPAN and ISLEM_TARIHI column names also used in the other maps.
            builder.Property(p => p.TransactionByUser).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.TransactionDate).HasColumnName("ISLEM_TARIHI");
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
            builder.Property(p => p.Kilo).HasColumnName("KILO");
            builder.Property(p => p.Boy).HasColumnName("BOY");

            builder.HasKey(p => p.Id).HasName("PK_ODEM_TAKIP");

            // Neither index is unique, so several rows may share a KIMLIK_NO or ONKAYIT_SIRANO
            // value.
            builder.HasIndex(p => p.KimlikNo).HasDatabaseName("NDX_ODEM_TAKIP_KIM");
            builder.HasIndex(p => p.OnkayitId).HasDatabaseName("NDX_ODEM_TAKIP_ONK");

            builder.ToTable("ODEM_TAKIP");
        }
    }
}
