/*
 * Maps EhuOnayTakip to the EHU_ONAY_TAKIP table and gives each property an explicit column name.
 * It adds a sequence-backed key named PK_EHU_ONAY_TAKIP and three named single-column indexes: one
 * on the drug code, one on ONKAYIT_SIRANO and one on the order detail link.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    class EhuOnayTakipMap : IEntityTypeConfiguration<EhuOnayTakip>
    {
        public void Configure(EntityTypeBuilder<EhuOnayTakip> builder)
        {
           // None of these columns sets a length or calls IsRequired, so their size and
           // nullability follow the CLR property types by EF convention.
           builder.Property(p => p.Durduran)
                .HasColumnName("DURDURAN");

            builder.Property(p => p.DurdurmaTarihi)
                .HasColumnName("DURDURMA_TARIHI");

            builder.Property(p => p.IlacKodu)
                .HasColumnName("ILAC_KODU");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.KacSaatSonraOnayGerekli)
                .HasColumnName("KAC_SAAT_SONRA_ONAY_GEREKLI");

            builder.Property(p => p.KayitTarihi)
                .HasColumnName("KAYIT_TARIHI");

            builder.Property(p => p.KonsulteId)
                .HasColumnName("KONSULTE_SIRANO");

            builder.Property(p => p.OnkayitId)
                .HasColumnName("ONKAYIT_SIRANO");

            builder.Property(p => p.OrderUygulamaAyrintiId)
                .HasColumnName("ORDER_UYGULAMA_AYRINTI_SIRANO");

            builder.Property(p => p.ReceteAyrintiNo)
                .HasColumnName("RECETE_AYRINTI_NO");

            builder.Property(p => p.RedTarihi)
                .HasColumnName("RED_TARIHI");

            builder.Property(p => p.Reddeden)
                .HasColumnName("REDDEDEN");

            // Id maps to SIRA_NO, is non-nullable, and takes its values through the
            // EHU_ONAY_TAKIP_SIRANO sequence via the project's HasSequence extension.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("EHU_ONAY_TAKIP_SIRANO");

            builder.HasKey(p => p.Id).HasName("PK_EHU_ONAY_TAKIP");

            // Each index covers one column and none is marked unique, so many rows may share the
            // same drug code, ONKAYIT_SIRANO or order detail id.
            builder.HasIndex(p => p.IlacKodu)
                .HasName("INX_EHUONAY_ILAC_KODU");

            builder.HasIndex(p => p.OnkayitId)
                .HasName("INX_EHUONAY_ONKAYIT_SIRANO");

            builder.HasIndex(p => p.OrderUygulamaAyrintiId)
                .HasName("INX_EHUONAY_UYGULAMA_AYRINTINO");

            builder.ToTable("EHU_ONAY_TAKIP");
        }
    }
}
