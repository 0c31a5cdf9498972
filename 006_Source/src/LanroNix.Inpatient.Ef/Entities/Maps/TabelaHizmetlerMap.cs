/*
 * Maps TabelaHizmetler onto TABELA_HIZMETLER, making Id the primary key drawn from the
 * TABELA_HIZMETLER_ID sequence. It marks UstId, Adet, HizmetId, IslemTarihi, IslemYapan and Tur as
 * required, so these columns are non-nullable in the model.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class TabelaHizmetlerMap : IEntityTypeConfiguration<TabelaHizmetler>
{
    public void Configure(EntityTypeBuilder<TabelaHizmetler> builder)
    {
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("TABELA_HIZMETLER_ID");
        builder.Property(p => p.UstId).HasColumnName("UST_ID").IsRequired();
        // Aciklama is the only property in this map with a length cap, 250 characters. It is
        // optional, as is SonradanEklenen.
        builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(250);
        builder.Property(p => p.Adet).HasColumnName("ADET").IsRequired();
        builder.Property(p => p.HizmetId).HasColumnName("HIZMET_ID").IsRequired();
        builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI").IsRequired();
        builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN").IsRequired();
        builder.Property(p => p.SonradanEklenen).HasColumnName("SONRADAN_EKLENEN");
        // Tur has no value converter in this map, so EF Core's default mapping for its CLR type
        // applies.
        builder.Property(p => p.Tur).HasColumnName("TUR").IsRequired();
        builder.HasKey(p => p.Id).HasName("PK_TABELA_HIZMETLER");
        builder.ToTable("TABELA_HIZMETLER");
    }
}
