/*
 * Maps the TabelaOrder entity to the TABELA_ORDER table, giving every property an explicit column
 * name and giving several text columns length limits. Id comes from SIRA_NO, tied to the
 * TABELA_ORDER_ID sequence, and UstId is required and indexed. Only column settings, the key and
 * one index are configured; this map declares no relationships.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    class TabelaOrderMap : IEntityTypeConfiguration<TabelaOrder>
    {
        public void Configure(EntityTypeBuilder<TabelaOrder> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName(@"SIRA_NO")
                .IsRequired(true)
                .HasSequence("TABELA_ORDER_ID")
            ;
            builder.Property(p => p.AcTok)
                .HasColumnName(@"AC_TOK")
            ;
            builder.Property(p => p.Aciklama)
                .HasColumnName(@"ACIKLAMA")
                .HasMaxLength(250)
            ;
            // BARKOD_NO is capped at 14 characters in the model. EF Core does not reject longer
            // values before they reach the database.
            builder.Property(p => p.BarkodNo)
                .HasColumnName(@"BARKOD_NO")
                .HasMaxLength(14)
            ;
            builder.Property(p => p.IslemTarihi)
                .HasColumnName(@"ISLEM_TARIHI")
            ;
            builder.Property(p => p.IslemYapan)
                .HasColumnName(@"ISLEM_YAPAN")
            ;
            builder.Property(p => p.KullanimSekli)
                .HasColumnName(@"KULLANIM_SEKLI")
            ;
	        builder.Property(p => p.OrderTuru)
		        .HasColumnName(@"ORDER_TURU");
            builder.Property(p => p.OturumKodu)
                .HasColumnName(@"OTURUM_KODU")
            ;
            builder.Property(p => p.Saat)
                .HasColumnName(@"SAAT")
            ;
            builder.Property(p => p.SonradanEklenen)
                .HasColumnName(@"SONRADAN_EKLENEN")
            ;
            // StoktaMevcut and, further down, YanindaGetirdi are both limited to a single
            // character in the model.
            builder.Property(p => p.StoktaMevcut)
                .HasColumnName(@"STOKTA_MEVCUT")
                .HasMaxLength(1)
            ;
            builder.Property(p => p.UrunKodu)
                .HasColumnName(@"URUN_KODU")
            ;
            builder.Property(p => p.UstId)
                .HasColumnName(@"UST_ID")
                .IsRequired(true)
            ;
            // V1 and V2 are mapped under their own names with no extra settings, so their column
            // types and nullability follow the entity's property types.
            builder.Property(p => p.V1)
                .HasColumnName(@"V1")
            ;
            builder.Property(p => p.V2)
                .HasColumnName(@"V2")
            ;
            builder.Property(p => p.YanindaGetirdi)
                .HasColumnName(@"YANINDA_GETIRDI")
                .HasMaxLength(1)
            ;

            builder.HasKey(p => p.Id)
                .HasName(@"PK_TABELA_ORDER");
            // UstId is indexed so order rows can be found by their UST_ID value, and the index
            // name is fixed here rather than generated.
            builder.HasIndex(p => p.UstId)
                .HasName(@"MDX_TABELA_ORDER_UST");

            builder.ToTable(@"TABELA_ORDER");
        }
    }
}
