/*
 * Maps TopluIstemAyrinti onto the TOPLU_ISTEM_AYRINTI table, naming each column and binding the
 * key Id to SIRA_NO with TOPLU_ISTEM_AYRINTI_SIRANO passed to HasSequence.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{

    class TopluIstemAyrintiMap : IEntityTypeConfiguration<TopluIstemAyrinti>
    {

        public void Configure(EntityTypeBuilder<TopluIstemAyrinti> builder)
        {

            // Id is configured first here, unlike in the other maps. Because Configure only
            // records metadata, its position changes nothing.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("TOPLU_ISTEM_AYRINTI_SIRANO");
            builder.Property(p => p.Adet).HasColumnName("ADET");
            builder.Property(p => p.DepoNo).HasColumnName("DEPO_NO");
            builder.Property(p => p.Durumu).HasColumnName("DURUMU");
            builder.Property(p => p.IlacKodu).HasColumnName("ILAC_KODU");
            builder.Property(p => p.IstemNo).HasColumnName("ISTEM_NO");
            builder.Property(p => p.Servisi).HasColumnName("SERVISI");
            builder.Property(p => p.StokKodu).HasColumnName("STOK_KODU");
            builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.Acil).HasColumnName("ACIL");

            // Primary Key
            builder.HasKey(p => p.Id).HasName("PK_TOPLUISTEMAYRINTI");

            // No secondary index is declared. Lookups by IstemNo, StokKodu or any column other
            // than SIRA_NO get no index from this map.
            builder.ToTable("TOPLU_ISTEM_AYRINTI");
        }
    }
}
