/*
 * Maps EsyaTeslim onto table HTF_HASTA_ESYA_TESLIM_FORMU with explicit column names and length
 * limits on the text fields. It also sets a required OnkayitId, an explicitly named key and index,
 * and a sequence name for Id through the LanroNix HasSequence extension.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class EsyaTeslimMap : IEntityTypeConfiguration<EsyaTeslim>
{
    public void Configure(EntityTypeBuilder<EsyaTeslim> builder)
	{
		// The sequence name GEN_HTF_HASTA_ESYA_TESLIM_FRM does not follow the table name, so
		// renaming one does not rename the other.
		builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired()
            .HasSequence("GEN_HTF_HASTA_ESYA_TESLIM_FRM");
		// IsRequired marks ONKAYIT_SIRA_NO as required in the model, so any schema generated from
		// it makes the column NOT NULL.
		builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRA_NO").IsRequired();
        builder.Property(p => p.GiyimEsyasiCinsi).HasColumnName("GIYIM_ESYASI_CINSI").HasMaxLength(250);
        builder.Property(p => p.GiyimEsyasiAdeti).HasColumnName("GIYIM_ESYASI_ADETI");
        builder.Property(p => p.NakitPara).HasColumnName("NAKIT_PARA").HasMaxLength(50);
        builder.Property(p => p.KrediKarti).HasColumnName("KREDI_KARTI").HasMaxLength(250);
        builder.Property(p => p.Takilar).HasColumnName("TAKILAR").HasMaxLength(250);
        builder.Property(p => p.Diger).HasColumnName("DIGER").HasMaxLength(250);
        builder.Property(p => p.TeslimAlanHemsire).HasColumnName("TESLIM_ALAN_HEMSIRE");
        builder.Property(p => p.TeslimEdenHemsire).HasColumnName("TESLIM_EDEN_HEMSIRE");
        builder.Property(p => p.TeslimAlmaTarihi).HasColumnName("TESLIM_ALMA_TARIHI");
        builder.Property(p => p.TeslimEdenHasta).HasColumnName("TESLIM_EDEN_HASTA").HasMaxLength(30);
        builder.Property(p => p.TeslimAlanHasta).HasColumnName("TESLIM_ALAN_HASTA").HasMaxLength(30);
        builder.Property(p => p.GeriTeslimEtmeTarihi).HasColumnName("GERI_TESLIM_ETME_TARIHI");
        builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");

		builder.HasKey(p => p.Id).HasName("PK_HTF_HASTA_ESYA_TESLIM_FORMU");
		// The index on OnkayitId gets the fixed name INX_HTFESYATESLIMONKSIRA rather than an EF
		// Core convention name. Model and database must agree on that name.
		builder.HasIndex(p => p.OnkayitId).HasDatabaseName("INX_HTFESYATESLIMONKSIRA");

		builder.ToTable("HTF_HASTA_ESYA_TESLIM_FORMU");
	}
}
