/*
 * Maps ServisAlt to the SERVIS_ALT table with explicit column names. Servis and Palyatif are
 * limited to one character and ServisAdi to 100. Id is the key under PK_SERVISALT, with the
 * SERVISALT_SIRANO sequence. Three non-unique indexes are declared on SabitKurumId, SorumluDoktor
 * and ServisSira, each with a fixed database name.
 */
using System;

using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    class ServisAltMap: IEntityTypeConfiguration<ServisAlt>
    {

        public void Configure(EntityTypeBuilder<ServisAlt> builder)
        {
            //Alanlar...
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("SERVISALT_SIRANO");
            builder.Property(p => p.ServisSira)
                .HasColumnName("SERVIS_SIRA");
            // HasMaxLength(1) caps the column at one character, the same limit used for Palyatif
            // below, while ServisAdi allows up to 100.
            builder.Property(p => p.Servis)
                .HasColumnName("SERVIS")
                .HasMaxLength(1);
            builder.Property(p => p.ServisAdi)
                .HasColumnName("SERVIS_ADI")
                .HasMaxLength(100);
            builder.Property(p => p.Goster)
                .HasColumnName("GOSTER");
            builder.Property(p => p.SorumluDoktor)
                .HasColumnName("SORUMLU_DOKTOR");
            builder.Property(p => p.KonsulteEdilsin)
                .HasColumnName("KONSULTE_EDILSIN");
            builder.Property(p => p.YogunBakimTipi)
                .HasColumnName("YOGUN_BAKIM_TIPI");
            builder.Property(p => p.SabitKurumId)
                .HasColumnName("SABIT_KURUM_ID");
            builder.Property(p => p.SkrsKlinikKodu)
                .HasColumnName("SKRS_KLINIK_KODU");
            builder.Property(p => p.BinaNo)
                .HasColumnName("BINANO");
            builder.Property(p => p.Palyatif)
                .HasColumnName("PALYATIF")
                .HasMaxLength(1);

            //Key ve Index
            builder.HasKey(p => p.Id)
                .HasName("PK_SERVISALT");
            // None of these three indexes calls IsUnique, so several rows may share the same
            // SabitKurumId, SorumluDoktor or ServisSira value.
            builder.HasIndex(p => p.SabitKurumId)
                .HasDatabaseName("INX_SERVIS_ALT_SKI");
            builder.HasIndex(p => p.SorumluDoktor)
                .HasDatabaseName("SERALT_DOKSIRA");
            builder.HasIndex(p => p.ServisSira)
                .HasDatabaseName("SERALT_SERSIRA");
            // These two mappings come after the index calls but belong to the same model, because
            // the builder applies them no matter where they appear inside Configure.
            builder.Property(p => p.EhuOnayiVerebilir)
                .HasColumnName("EHU_ONAYI_VEREBILIR");
            builder.Property(p => p.YbBasamakSecimiZorunlu)
                .HasColumnName("YB_BASAMAK_SECIMI_ZORUNLU");

            //Tablo adı
            builder.ToTable("SERVIS_ALT");
        }
    }
}
