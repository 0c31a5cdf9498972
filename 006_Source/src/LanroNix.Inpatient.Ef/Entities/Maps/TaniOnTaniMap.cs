/*
 * Maps TaniOnTani onto the TANI_ONTANI table. It names each column, binds the key Id to SIRA_NO
 * with TANI_ONTANI_SIRANO passed to HasSequence, and declares five named indexes over the lookup
 * columns.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{

    class TaniOnTaniMap : IEntityTypeConfiguration<TaniOnTani>
    {

        public void Configure(EntityTypeBuilder<TaniOnTani> builder)
        {

            builder.Property(p => p.AnaEkTani).HasColumnName("ANA_EK_TANI");
            builder.Property(p => p.KayitId).HasColumnName("KAYIT_SIRANO").IsRequired();
            builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO").IsRequired();
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO").IsRequired();
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("TANI_ONTANI_SIRANO");
            builder.Property(p => p.TaniOntani).HasColumnName("TANI_ONTANI").IsRequired();
            builder.Property(p => p.TaniTuru).HasColumnName("TANI_TURU");
            // YatPol holds at most one character and is required, so every row must supply it.
            builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1).IsRequired();

            // Primary Key
            builder.HasKey(p => p.Id).HasName("PK_TANIONTANI");

            // Indexes
            builder.HasIndex(p => p.KayitId).HasName("KAYITSIRA");
            // These two composite indexes cover the same pair of columns in opposite order. A
            // multi-column index helps most when a query filters on its first column, so one
            // serves lookups that lead with ProtokolNo and the other serves those that lead with
            // YatPol.
            builder.HasIndex(p => new { p.ProtokolNo, p.YatPol }).HasName("TANI_ONTANI_IDX1");
            builder.HasIndex(p => p.KimlikNo).HasName("TANI_ONTANI_KIMLIKNO");
            builder.HasIndex(p => p.TaniOntani).HasName("TANI_ONTANI_TNI");
            builder.HasIndex(p => new { p.YatPol, p.ProtokolNo }).HasName("TANI_ONTANI_YATPOL");

            builder.ToTable("TANI_ONTANI");
        }
    }
}
