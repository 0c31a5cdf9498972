/*
 * Maps FaturaIlac to FATURA_ILAC, using the barcode column as the primary key and naming that key
 * PK_FATURA_ILAC.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    class FaturaIlacMap : IEntityTypeConfiguration<FaturaIlac>
    {
        public void Configure(EntityTypeBuilder<FaturaIlac> builder)
        {
              // Unlike the sequence-keyed maps, Id here is BARKOD_NO: a required value of up to 50
              // characters with no sequence attached.
              builder.Property(p => p.Id)
                .HasColumnName("BARKOD_NO")
                .HasMaxLength(50)
                .IsRequired();

            builder.Property(p => p.IlacAdi)
                .HasColumnName("ILAC_ADI")
                .HasMaxLength(1000);

            builder.Property(p => p.KarekodAktif)
                .HasColumnName("KAREKOD_AKTIF");

            builder.Property(p => p.HasAktifPasif)
                .HasColumnName("HASAKTIFPASIF");

            builder.HasKey(p => p.Id).HasName("PK_FATURA_ILAC");

            builder.ToTable("FATURA_ILAC");
        }
    }
}
