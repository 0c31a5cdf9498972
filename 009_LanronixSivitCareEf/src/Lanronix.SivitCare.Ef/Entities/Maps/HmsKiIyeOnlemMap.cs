/*
 * Maps HmsKiIyeOnlem records onto HMS_KI_IYE_ONERILERI, and each record holds an OnkayitId stored
 * in ONKAYIT_SIRANO. The key SIRA_NO is paired with the sequence name passed to HasSequence<int>.
 * The index on OnkayitId is not unique, so many rows may share one value.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class HmsKiIyeOnlemMap : IEntityTypeConfiguration<HmsKiIyeOnlem>
    {
        public void Configure(EntityTypeBuilder<HmsKiIyeOnlem> builder)
        {
            // Primary Key
			builder.Property(p => p.Id).HasColumnName(@"SIRA_NO").IsRequired().HasSequence<int>("HMS_KI_IYE_ONERILERI_ID");

            // Properties
            builder.Property(p => p.OnkayitId).HasColumnName(@"ONKAYIT_SIRANO").IsRequired();
            // Only Id and OnkayitId are marked required. Every other column here takes its
            // nullability from its property type.
            builder.Property(p => p.Tarih).HasColumnName(@"TARIH");
            builder.Property(p => p.GunlukDegerlendirme).HasColumnName(@"GUNLUK_DEGERLENDIRME");
            builder.Property(p => p.ButunlukKontrol).HasColumnName(@"BUTUNLUK_KONTROL");
            builder.Property(p => p.TorbaMesaneSevAltinda).HasColumnName(@"TORBA_MESANE_SEV_ALTINDA");
            builder.Property(p => p.ZeminleTemasEtmemesi).HasColumnName(@"ZEMINLE_TEMAS_ETMEMESI");
            builder.Property(p => p.Goster).HasColumnName(@"GOSTER");
            // Here the property names do not match the column names: TransactionByUser maps to
            // ISLEM_YAPAN and TransactionDate to ISLEM_TARIHI. Raw SQL must use the column names.
            builder.Property(p => p.TransactionByUser).HasColumnName(@"ISLEM_YAPAN");
            builder.Property(p => p.TransactionDate).HasColumnName(@"ISLEM_TARIHI");

            // Primary Key
			builder.HasKey(p => p.Id).HasName("HMS_KI_IYE_ONERILERI_PK");

            // Index - Unique and Non-Unique Constraints
			builder.HasIndex(p => p.OnkayitId).HasDatabaseName("IDXKI_IYE_SNO");

            // Table & Column Mappings
			builder.ToTable("HMS_KI_IYE_ONERILERI");
        }
    }
}
