/*
 * Maps DytYemekServisDagitim onto DYT_YEMEK_SERVIS_DAGITIM with a sequence-backed key,
 * one-character columns and an index on OnkayitId. Apart from the key, no column is marked
 * required, so nullability follows the entity property types.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// Dyt Yemek servis dağıtım tablosu map :D
    /// </summary>
    internal class DytYemekServisDagitimMap : IEntityTypeConfiguration<DytYemekServisDagitim>
    {
        public void Configure(EntityTypeBuilder<DytYemekServisDagitim> builder)
        {
            // The sequence name GEN_DYT_SERVIS_DAGITIM_ID does not repeat the table name, so it
            // cannot be derived from the table and must be kept exactly as written.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("GEN_DYT_SERVIS_DAGITIM_ID");
            builder.Property(p => p.OnkayitId)
                .HasColumnName("ONKAYIT_SIRANO");
            builder.Property(p => p.ProtokolNo)
                .HasColumnName("PROTOKOL_NO");
            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");
            builder.Property(p => p.PaketKodu)
                .HasColumnName("PAKET_KODU");
            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");
            builder.Property(p => p.Degistirildi)
                .HasColumnName("DEGISTIRILDI")
                .HasMaxLength(1);
            builder.Property(p => p.HastaRefakat)
                .HasColumnName("HASTA_REFAKAT")
                .HasMaxLength(1);
            builder.Property(p => p.SatisFiyati)
                .HasColumnName("SATIS_FIYATI");
            builder.Property(p => p.OgunKodu)
                .HasColumnName("OGUN_KODU");
            builder.Property(p => p.Goster)
                .HasColumnName("GOSTER");

            builder.HasKey(p => p.Id)
                .HasName("PKDYT_YEMEK_SERVIS_DAGITIM");

            // The index named INX_SERVISDIYETONKSIRA covers ONKAYIT_SIRANO, so queries that filter
            // rows by OnkayitId can use it. The name matters only when EF Core creates or drops
            // the index.
            builder.HasIndex(p => p.OnkayitId)
                .HasDatabaseName("INX_SERVISDIYETONKSIRA");

            builder.ToTable("DYT_YEMEK_SERVIS_DAGITIM");
        }
    }
}
