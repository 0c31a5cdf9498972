/*
 * Tells EF Core how the TabelaIslemler entity is stored in the TABELA_ISLEMLER table. Each
 * property gets an explicit upper-case column name, the text column gets a length limit, and Id
 * and UstId are marked required. The key and an index on UstId also get fixed database names.
 * Configure runs when this map is applied to a ModelBuilder, and the resulting model drives
 * queries, inserts and migrations for this table.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.Inpatient.Ef.Entities.Enums;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    class TabelaIslemlerMap : IEntityTypeConfiguration<TabelaIslemler>
    {
        public void Configure(EntityTypeBuilder<TabelaIslemler> builder)
        {
            // The 250 limit sets the column size in the model. EF Core does not check string
            // length itself when saving, so longer text is left to the database to reject or
            // handle.
            builder.Property(p => p.Aciklama)
                .HasColumnName(@"ACIKLAMA")
                .HasMaxLength(250)
            ;
            builder.Property(p => p.Deger)
                .HasColumnName(@"DEGER")
            ;
            builder.Property(p => p.IslemTarihi)
                .HasColumnName(@"ISLEM_TARIHI")
            ;
	        builder.Property(p => p.IslemTuru)
		        .HasColumnName(@"ISLEM_TURU");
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
            // Id is stored as SIRA_NO, and its values are tied to the TABELA_ISLEMLER_ID sequence
            // through the project's HasSequence extension.
            builder.Property(p => p.Id)
                .HasColumnName(@"SIRA_NO")
                .IsRequired(true)
                .HasSequence("TABELA_ISLEMLER_ID")
            ;
            builder.Property(p => p.SonradanEklenen)
                .HasColumnName(@"SONRADAN_EKLENEN")
            ;
            builder.Property(p => p.UstId)
                .HasColumnName(@"UST_ID")
                .IsRequired(true)
            ;

            builder.HasKey(p => p.Id)
                .HasName(@"PK_TABELA_ISLEMLER");
            // UstId is indexed so rows can be looked up by their UST_ID value, and the index name
            // is fixed here rather than generated.
            builder.HasIndex(p => p.UstId)
                .HasName(@"NDX_TABELA_DETAY_USTID");

            builder.ToTable(@"TABELA_ISLEMLER");
        }
    }
}
