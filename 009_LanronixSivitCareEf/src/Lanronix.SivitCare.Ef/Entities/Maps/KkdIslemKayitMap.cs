/*
 * Maps the KkdIslemKayit entity onto the KKD_ISLEM_KAYIT table for EF Core: each property gets an
 * explicit column name, the key gets a named constraint and a sequence, and one composite index is
 * declared. Configure only shapes the model when this configuration is applied to it and reads or
 * writes no data.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class KkdIslemKayitMap : IEntityTypeConfiguration<KkdIslemKayit>
    {
        public void Configure(EntityTypeBuilder<KkdIslemKayit> builder)
        {
            // Id is the key column SIRA_NO, and HasSequence from the LanroNix extensions is given
            // the name KKD_ISLEM_KAYIT_ID, so this string must match the sequence in the database.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence(seqName: "KKD_ISLEM_KAYIT_ID");

            builder.Property(p => p.OnkayitId)
                .HasColumnName("ONKAYIT_SIRANO")
                .IsRequired();

            builder.Property(p => p.PaketDetayKodu)
                .HasColumnName("PAKET_DETAY_KODU")
                .IsRequired();

            builder.Property(p => p.Deger)
                .HasColumnName("DEGER");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.Turu)
                .HasColumnName("KK_TURU");

            builder.Property(p => p.LdId)
                .HasColumnName("LD_SIRA_NO");

            builder.Property(p => p.LabTetkikKodu)
                .HasColumnName("LAB_TETKIK_KODU");

            builder.HasKey(p => p.Id)
                .HasName("PK_KKD_ISLEM_KAYIT");

            // The index leads with OnkayitId, so it can serve filters on OnkayitId alone as well
            // as on both columns; swapping the order changes which queries it covers.
            builder.HasIndex(p => new { p.OnkayitId, p.PaketDetayKodu })
                .HasDatabaseName("IDX2_KKD_ISLEM_KAYIT");

            builder.ToTable("KKD_ISLEM_KAYIT");
        }
    }
}
