/*
 * Maps HizmetKalemi onto the HIZMET_KALEMI table. Id draws on the KALEM_SIRANO sequence and is the
 * primary key, and several code and text fields get explicit length limits. Five non-unique
 * single-column indexes are declared. No property other than Id is marked required, so every other
 * column follows the nullability of its CLR type.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class HizmetKalemiMap : IEntityTypeConfiguration<HizmetKalemi>
{
    public void Configure(EntityTypeBuilder<HizmetKalemi> builder)
    {
        builder.Property(p => p.Id)
                    .HasColumnName("SIRANO")
                    .IsRequired()
                    .HasSequence("KALEM_SIRANO");
        builder.Property(p => p.HizmetKodu)
                    .HasColumnName("HIZMET_KODU")
                    .HasMaxLength(15);
        builder.Property(p => p.TetkikIsmi)
                    .HasColumnName("TETKIK_ISMI")
                    .HasMaxLength(1000);
        // Fiyat1, Fiyat2, Fiyat3 and AktifFiyat are mapped side by side, and this mapping sets no
        // relation between them.
        builder.Property(p => p.Fiyat1)
                    .HasColumnName("FIYAT1");
        builder.Property(p => p.Fiyat2)
                    .HasColumnName("FIYAT2");
        builder.Property(p => p.Fiyat3)
                    .HasColumnName("FIYAT3");
        builder.Property(p => p.AktifFiyat)
                    .HasColumnName("AKTIF_FIYAT");
        builder.Property(p => p.SadeceF11Paneli)
                    .HasColumnName("SADECE_F11_PANELI");
        builder.Property(p => p.GrupKodu)
                    .HasColumnName("GRUP_KODU")
                    .HasMaxLength(15);
        builder.Property(p => p.UstGrupKodu)
                    .HasColumnName("UST_GRUP_KODU")
                    .HasMaxLength(15);
        // Like YatPol in HastaDusenMap, Secili has a length limit of 1, so it holds at most one
        // character.
        builder.Property(p => p.Secili)
                    .HasColumnName("SECILI")
                    .HasMaxLength(1);
        builder.Property(p => p.GelirKodu)
                    .HasColumnName("GELIR_KODU");
        builder.Property(p => p.Goster)
                    .HasColumnName("GOSTER");
        builder.Property(p => p.DsPuan)
                    .HasColumnName("DS_PUAN");
        // KodAra, limited to 25 characters, is also covered by the HIZMET_KALEMI_IDX1 index
        // declared below.
        builder.Property(p => p.KodAra)
                    .HasColumnName("KOD_ARA")
                    .HasMaxLength(25);
        builder.Property(p => p.KestirmeKod)
                    .HasColumnName("KESTIRME_KOD")
                    .HasMaxLength(8);
        builder.Property(p => p.RandevuBaglanti)
                    .HasColumnName("RANDEVU_BAGLANTI");
        builder.Property(p => p.YbBasamak)
                    .HasColumnName("YB_BASAMAK");

        builder.HasKey(p => p.Id)
               .HasName("PK_HIZMETKALEMI");
        // Each index names one column and has no IsUnique, so it permits duplicates. Many rows can
        // share a GrupKodu, GelirKodu, Goster or RandevuBaglanti value.
        builder.HasIndex(p => p.GrupKodu)
               .HasDatabaseName("HIZMET_GRUP_KODUX");
        builder.HasIndex(p => p.KodAra)
               .HasDatabaseName("HIZMET_KALEMI_IDX1");
        builder.HasIndex(p => p.RandevuBaglanti)
               .HasDatabaseName("HIZMET_RANDEVU");
        builder.HasIndex(p => p.Goster)
               .HasDatabaseName("HIZMETGOSTERX");
        builder.HasIndex(p => p.GelirKodu)
               .HasDatabaseName("INX_HIZMETKALEMI_GELIRKODU");
        // ToTable can come last because the builder records configuration rather than applying it
        // step by step.
        builder.ToTable("HIZMET_KALEMI");
    }
}
