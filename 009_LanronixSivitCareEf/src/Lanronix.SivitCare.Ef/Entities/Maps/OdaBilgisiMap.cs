/*
 * Maps the OdaBilgisi entity onto the ODABILGISI table, with SIRA_NO as the key filled from the
 * ODA_SIRANO sequence. Only a few text columns get length limits. Store types and nullability for
 * the rest are left to EF Core conventions based on each property's CLR type. A non-unique index
 * on ODANO supports lookups by that column.
 */
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class OdaBilgisiMap : IEntityTypeConfiguration<OdaBilgisi>
    {
        public void Configure(EntityTypeBuilder<OdaBilgisi> builder)
        {



            // Unlike the other maps, Id gets no precision here, so its store type comes from the
            // CLR type and the provider.
            builder.Property(p => p.Id)
           .HasColumnName("SIRA_NO")
           .IsRequired()
            .HasSequence("ODA_SIRANO");

            builder.Property(p => p.Bina).HasColumnName("BINA");
            builder.Property(p => p.Kat).HasColumnName("KAT");
            builder.Property(p => p.Konum).HasColumnName("KONUM");
            builder.Property(p => p.Servis).HasColumnName("SERVIS");
            builder.Property(p => p.YatakSinifi).HasColumnName("YATAK_SINIFI");
            // ODANO and YATAK_NO each hold at most 6 characters.
            builder.Property(p => p.Odano).HasMaxLength(6).HasColumnName("ODANO");
            builder.Property(p => p.YatakNo).HasMaxLength(6).HasColumnName("YATAK_NO");
            builder.Property(p => p.OdaTel).HasColumnName("ODA_TEL");
            builder.Property(p => p.OdaDurum).HasColumnName("ODA_DURUM");
            builder.Property(p => p.Goster).HasColumnName("GOSTER");
            builder.Property(p => p.Turu).HasColumnName("TURU");
            builder.Property(p => p.Basamak).HasColumnName("BASAMAK");
            builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
            builder.Property(p => p.Izolasyon).HasColumnName("IZOLASYON");
            builder.Property(p => p.YatakKadro).HasColumnName("YATAK_KADRO");
            builder.Property(p => p.YatakFiili).HasColumnName("YATAK_FIILI");
            builder.Property(p => p.Yatakkodu).HasMaxLength(50).HasColumnName("YATAKKODU");
            builder.Property(p => p.OdaAdi).HasMaxLength(50).HasColumnName("ODA_ADI");
            builder.Property(p => p.HavaliYatak).HasMaxLength(1).HasColumnName("HAVALI_YATAK");
            builder.Property(p => p.Covid).HasColumnName("COVID");

            // The key and index are declared after the properties. The order of these fluent calls
            // does not matter, because EF Core builds the model from all of them together.
            builder.HasKey(p => p.Id).HasName("PK_ODABILGISI");

            // The index is not unique, so several rows may share the same ODANO value.
            builder.HasIndex(p => p.Odano).HasDatabaseName("ODABILGISI_IDX2");

            builder.ToTable("ODABILGISI");
        }


    }
}
