/*
 * Maps ServisYetki to the SERVIS_YETKI table, naming each column and capping Servis at one
 * character. Rows are keyed on Id under PK_SERVISYETKI, with the SERVIS_YETKI_SIRANO sequence.
 */
using System;

using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    class ServisYetkiMap: IEntityTypeConfiguration<ServisYetki>
    {

        public void Configure(EntityTypeBuilder<ServisYetki> builder)
        {
            //Alanlar...
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("SERVIS_YETKI_SIRANO");
            builder.Property(p => p.Kullanici)
                .HasColumnName("KULLANICI");
            builder.Property(p => p.ServisSira)
                .HasColumnName("SERVIS_SIRA");
            builder.Property(p => p.ServisAlt)
                .HasColumnName("SERVIS_ALT");
            builder.Property(p => p.Servis)
                .HasColumnName("SERVIS")
                .HasMaxLength(1);

            //Key ve Index
            builder.HasKey(p => p.Id)
                .HasName("PK_SERVISYETKI");
            // The unique composite index UNQ_SERVISYETKIKULSER lets each Kullanici and ServisAlt
            // pair appear only once. A second row with the same pair is rejected by the database
            // on save, while the same Kullanici with a different ServisAlt is accepted.
            builder.HasIndex(p => new
                {
                    p.Kullanici,
                    p.ServisAlt
                })
                .HasDatabaseName("UNQ_SERVISYETKIKULSER")
                .IsUnique();

            //Tablo adı
            builder.ToTable("SERVIS_YETKI");
        }
    }
}
