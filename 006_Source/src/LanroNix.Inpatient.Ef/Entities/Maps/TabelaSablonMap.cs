/*
 * Maps the TabelaSablon entity to the TABELA_SABLON table by naming every column and capping
 * SablonTanimi at 100 characters. Rows are keyed on SIRA_NO, whose values are tied to the
 * TABELA_SABLON_ID sequence. No index besides the primary key is declared here.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    class TabelaSablonMap : IEntityTypeConfiguration<TabelaSablon>
    {
        public void Configure(EntityTypeBuilder<TabelaSablon> builder)
        {
            builder.Property(p => p.IslemTarihi)
                .HasColumnName(@"ISLEM_TARIHI")
            ;
            builder.Property(p => p.IslemYapan)
                .HasColumnName(@"ISLEM_YAPAN")
            ;
            builder.Property(p => p.Krmdinsdate)
                .HasColumnName(@"KRMDINSDATE")
            ;
            builder.Property(p => p.Krmdinsoturumid)
                .HasColumnName(@"KRMDINSOTURUMID")
            ;
            builder.Property(p => p.Krmdlastupdate)
                .HasColumnName(@"KRMDLASTUPDATE")
            ;
            builder.Property(p => p.Krmdlastupoturumid)
                .HasColumnName(@"KRMDLASTUPOTURUMID")
            ;
            builder.Property(p => p.Krmdversiyon)
                .HasColumnName(@"KRMDVERSIYON")
            ;
            builder.Property(p => p.OturumKodu)
                .HasColumnName(@"OTURUM_KODU")
            ;
            // SablonTanimi is the only length-limited column in this table, and 100 is the size
            // the model gives SABLON_TANIMI.
            builder.Property(p => p.SablonTanimi)
                .HasColumnName(@"SABLON_TANIMI")
                .HasMaxLength(100)
            ;
            builder.Property(p => p.Id)
                .HasColumnName(@"SIRA_NO")
                .IsRequired(true)
                .HasSequence("TABELA_SABLON_ID")
            ;

            // The key constraint name PK_TABELA_SABLON_ID is set explicitly, so EF Core does not
            // generate its own primary key name.
            builder.HasKey(p => p.Id)
                .HasName(@"PK_TABELA_SABLON_ID");

            builder.ToTable(@"TABELA_SABLON");
        }
    }
}
