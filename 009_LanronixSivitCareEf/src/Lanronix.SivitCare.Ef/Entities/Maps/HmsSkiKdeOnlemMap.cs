/*
 * Maps HmsSkiKdeOnlem records onto HMS_SKI_KDE_ONERILERI, and each record holds an OnkayitId
 * stored in ONKAYIT_SIRANO. SIRA_NO is the key column and is paired with the sequence name passed
 * to HasSequence<int>. OnkayitId gets a non-unique index, so several rows may share one value.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// Internal: other assemblies cannot reference this configuration.
    /// </summary>
    internal class HmsSkiKdeOnlemMap : IEntityTypeConfiguration<HmsSkiKdeOnlem>
    {
        public void Configure(EntityTypeBuilder<HmsSkiKdeOnlem> builder)
        {
            // Primary Key
			builder.Property(p => p.Id).HasColumnName(@"SIRA_NO").IsRequired().HasSequence<int>("HMS_SKI_KDE_ONERILERI_ID");

            // Properties
            builder.Property(p => p.OnkayitId).HasColumnName(@"ONKAYIT_SIRANO").IsRequired();
            // Only Id and OnkayitId are marked required. Tarih and every column below take their
            // nullability from their property types.
            builder.Property(p => p.Tarih).HasColumnName(@"TARIH");
            builder.Property(p => p.Goster).HasColumnName(@"GOSTER");
            builder.Property(p => p.TransactionByUser).HasColumnName(@"ISLEM_YAPAN");
            builder.Property(p => p.TransactionDate).HasColumnName(@"ISLEM_TARIHI");
            // Column strings must match the table as spelled, including forms such as KATATER_ and
            // PANS_DEGISIM_ASEPTIK_ALKL. Changing one string points its property at a different
            // column.
            builder.Property(p => p.GunlukDegerlendirme).HasColumnName(@"GUNLUK_DEGERLENDIRME");
            builder.Property(p => p.KataterErisimOncesiHij).HasColumnName(@"KATATER_ERISIM_ONCESI_HIJ");
            builder.Property(p => p.KataterErisimSonrasiHij).HasColumnName(@"KATATER_ERISIM_SONRASI_HIJ");
            builder.Property(p => p.KataterBagDezenfKurudu).HasColumnName(@"KATATER_BAG_DEZENF_KURUDU");
            builder.Property(p => p.KataterBagDezenfekte).HasColumnName(@"KATATER_BAG_DEZENFEKTE");
            builder.Property(p => p.PansDegisimUygSklkla).HasColumnName(@"PANS_DEGISIM_UYG_SKLKLA");
            builder.Property(p => p.PansDegisimAseptik).HasColumnName(@"PANS_DEGISIM_ASEPTIK");
            builder.Property(p => p.PansDegisimAseptikAlkl).HasColumnName(@"PANS_DEGISIM_ASEPTIK_ALKL");
            builder.Property(p => p.AseptikSolusyonKurudu).HasColumnName(@"ASEPTIK_SOLUSYON_KURUDU");
            // If the entity has a property not listed here, EF Core still maps it by convention to
            // a column named after the property, unless that property is ignored.
            builder.Property(p => p.SetlerStandSuredeDegis).HasColumnName(@"SETLER_STAND_SUREDE_DEGIS");

            // Primary Key
			builder.HasKey(p => p.Id).HasName("HMS_SKI_KDE_ONERILERI_PK");

            // Index - Unique and Non-Unique Constraints
			builder.HasIndex(p => p.OnkayitId).HasDatabaseName("IDXSKIKDESNO");            

            // Table & Column Mappings
			builder.ToTable("HMS_SKI_KDE_ONERILERI");
        }
    }
}
