/*
 * Maps the Tabela entity to the TABELA table by naming each column and keying rows on SIRA_NO,
 * whose values are tied to the TABELA_ID sequence. It also adds named indexes on ONKAYIT_SIRANO
 * and TARIH.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    class TabelaMap : IEntityTypeConfiguration<Tabela>
    {
        public void Configure(EntityTypeBuilder<Tabela> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName(@"SIRA_NO")
                .IsRequired(true)
                .HasSequence("TABELA_ID")
            ;
            builder.Property(p => p.IslemTarihi)
                .HasColumnName(@"ISLEM_TARIHI")
            ;
            builder.Property(p => p.IslemYapan)
                .HasColumnName(@"ISLEM_YAPAN")
            ;
            builder.Property(p => p.KesinlestirmeTarihi)
                .HasColumnName(@"KESINLESTIRME_TARIHI")
            ;
            // OnkayitId is marked required, so ONKAYIT_SIRANO is a NOT NULL column in the model.
            builder.Property(p => p.OnkayitId)
                .HasColumnName(@"ONKAYIT_SIRANO")
                .IsRequired(true)
            ;
            builder.Property(p => p.Tarih)
                .HasColumnName(@"TARIH")
            ;
            builder.Property(p => p.IptalTarihi)
                .HasColumnName(@"IPTAL_TARIHI")
            ;
            // IptalAciklama is the only length-limited column in this table, capped at 250
            // characters in the model.
            builder.Property(p => p.IptalAciklama)
                .HasColumnName(@"IPTAL_ACIKLAMA")
                .HasMaxLength(250)
            ;

            builder.HasKey(p => p.Id)
                .HasName(@"PK_TABELA");
            // These two indexes support lookups by ONKAYIT_SIRANO and by TARIH, and their names
            // are set explicitly instead of following EF Core's default naming.
            builder.HasIndex(p => p.OnkayitId)
                .HasName(@"NDX_TABELA_ONK");
            builder.HasIndex(p => p.Tarih)
                .HasName(@"NDX_TABELA_TARIH");

            builder.ToTable(@"TABELA");
        }
    }
}
