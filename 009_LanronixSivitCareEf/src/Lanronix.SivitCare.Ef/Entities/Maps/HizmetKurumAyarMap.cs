/*
 * Maps HizmetKurumAyar onto the HIZMET_KURUM_AYAR table. SIRA_NO is the key column and is paired
 * with the sequence name given to HasSequence<int>. A unique index covers the pair of TetkikKodu
 * and SabitKurumId.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// The class has no access modifier, so it is internal and can be seen only inside this
    /// assembly.
    /// </summary>
    class HizmetKurumAyarMap : IEntityTypeConfiguration<HizmetKurumAyar>
    {
        public void Configure(EntityTypeBuilder<HizmetKurumAyar> builder)
        {
            // Primary Key
			builder.Property(p => p.Id).HasColumnName(@"SIRA_NO").IsRequired().HasSequence<int>("HIZMET_KURUM_AYAR_SIRANO");

            // Properties
            builder.Property(p => p.TetkikKodu).HasColumnName(@"TETKIK_KODU").IsRequired();
            // TetkikKodu and SabitKurumId are both required, and together they make up the unique
            // index declared below. Rows with the pairs (A, 1) and (A, 2) can both exist, but the
            // database rejects a second (A, 1).
            builder.Property(p => p.SabitKurumId).HasColumnName(@"SABIT_KURUM_ID").IsRequired();
            builder.Property(p => p.Goster).HasColumnName(@"GOSTER");
            builder.Property(p => p.RandevuBaglanti).HasColumnName(@"RANDEVU_BAGLANTI");
            builder.Property(p => p.RandevuBaglantiAlt).HasColumnName(@"RANDEVU_BAGLANTI_ALT");
            builder.Property(p => p.RbysRaporTuru).HasColumnName(@"RBYS_RAPOR_TURU");
            builder.Property(p => p.AlternatifTip).HasColumnName(@"ALTERNATIF_TIP");
            builder.Property(p => p.BaglantiliPaketKodu).HasColumnName(@"BAGLANTILI_PAKET_KODU");

            // Primary Key
			builder.HasKey(p => p.Id).HasName("PK_HIZMET_KURUM_AYAR");

            // Index - Unique and Non-Unique Constraints
            builder.HasIndex(p => new { p.TetkikKodu, p.SabitKurumId })
                .IsUnique()
                .HasDatabaseName("UNQ_HIZMET_KURUM_AYAR_TS");

            // Table & Column Mappings
			builder.ToTable("HIZMET_KURUM_AYAR");
        }
    }
}
