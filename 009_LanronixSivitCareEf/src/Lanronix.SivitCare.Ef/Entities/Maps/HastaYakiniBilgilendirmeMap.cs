/*
 * Maps HastaYakiniBilgilendirme onto the HASTA_YAKINI_BILGILENDIRME table, with a sequence-backed
 * Id as the primary key and one index on OnkayitId. Only Id and KimlikNo are marked required.
 * Unlike in HastaDusenMap and HastaKronikMap, TransactionDate, TransactionByUser and OturumKodu
 * carry no IsRequired here.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class HastaYakiniBilgilendirmeMap : IEntityTypeConfiguration<HastaYakiniBilgilendirme>
{
    public void Configure(EntityTypeBuilder<HastaYakiniBilgilendirme> builder)
    {
        builder.Property(p => p.Id)
                    .HasColumnName("SIRA_NO")
                    .IsRequired()
                    .HasSequence("HASTA_YAKINI_BILGILNDRM_ID");
        // Without IsRequired, these columns take their nullability from the CLR types of their
        // properties.
        builder.Property(p => p.TransactionDate)
                    .HasColumnName("ISLEM_TARIHI");
        builder.Property(p => p.TransactionByUser)
                    .HasColumnName("ISLEM_YAPAN");
        builder.Property(p => p.OturumKodu)
                    .HasColumnName("OTURUM_KODU");
        builder.Property(p => p.KimlikNo)
                    .HasColumnName("KIMLIK_NO")
                    .IsRequired();
        builder.Property(p => p.OnkayitId)
                    .HasColumnName("ONKAYIT_SIRANO");
        builder.Property(p => p.OnamDurumu)
                    .HasColumnName("ONAM_DURUMU");
        // The length limits 17, 11, 250 and 50 set column sizes only. EF Core does not check them
        // before saving, so they are applied by the database column.
        builder.Property(p => p.YakiniGsm)
                    .HasColumnName("YAKINI_GSM")
                    .HasMaxLength(17);
        builder.Property(p => p.YakiniTc)
                    .HasColumnName("YAKINI_TC")
                    .HasMaxLength(11);
        builder.Property(p => p.MesajBilgisi)
                    .HasColumnName("MESAJ_BILGISI")
                    .HasMaxLength(250);
        builder.Property(p => p.YakinPasaportNo)
                    .HasColumnName("YAKIN_PASAPORT_NO")
                    .HasMaxLength(50);
        builder.Property(p => p.GenelDurumu)
                    .HasColumnName("GENEL_DURUMU");
        builder.Property(p => p.DiyalizeBaglanmaDurumu)
                    .HasColumnName("DIYALIZE_BAGLANMA_DURUMU");

        builder.HasKey(p => p.Id)
               .HasName("PK_HASTA_YAKINI_BLGLNDRM");

        // NDX_HASTA_YAKINI_BLGLNDRM_1 has no IsUnique, so several rows may share the same
        // OnkayitId.
        builder.HasIndex(p => p.OnkayitId)
               .HasDatabaseName("NDX_HASTA_YAKINI_BLGLNDRM_1");
        builder.ToTable("HASTA_YAKINI_BILGILENDIRME");
    }
}
