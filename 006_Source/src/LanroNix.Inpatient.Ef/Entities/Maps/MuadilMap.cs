/*
 * Maps the Muadil entity onto the MUADIL table for EF Core, giving each property an explicit
 * column name, making Id the primary key PK_MUADIL and naming three indexes. EF Core calls
 * Configure while building the model, and these fluent calls only describe metadata, so their
 * order does not change the result.
 */
namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;
    using LanroNix.EntityFrameworkCore.Extensions;
    using LanroNix.Inpatient.Ef.Entities;

    internal class MuadilMap : IEntityTypeConfiguration<Muadil>
    {
        public void Configure(EntityTypeBuilder<Muadil> builder)
        {
            builder.Property(p => p.BaslangicTarihi)
                .HasColumnName("BASLANGIC_TARIH");

            builder.Property(p => p.SabitKurumId)
                .HasColumnName("SABIT_KURUM_ID");

            // Id is stored in SIRA_NO, marked required, and passes the sequence name MUADIL_SIRANO
            // to the HasSequence extension from the LanroNix namespace.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("MUADIL_SIRANO");

            builder.Property(p => p.UrunId)
                .HasColumnName("URUN_SIRA");

            builder.Property(p => p.UrunGirisSirano)
                .HasColumnName("URUN_GIRIS_SIRANO");

            builder.Property(p => p.SatisFiyati)
                .HasColumnName("SATIS_FIYATI");

            builder.Property(p => p.YuklenenHizmetTuru)
                .HasColumnName("YUKLENEN_HIZMET_TURU");

            builder.HasKey(p => p.Id)
                .HasName("PK_MUADIL");

            // These are three separate single-column indexes rather than one composite index, so
            // BaslangicTarihi, SabitKurumId and UrunId each get their own named index.
            builder.HasIndex(p => p.BaslangicTarihi)
                .HasName("BASLANGICX");

            builder.HasIndex(p => p.SabitKurumId)
                .HasName("INX_MUADIL_SKI");

            builder.HasIndex(p => p.UrunId)
                .HasName("URUN_SIRAX");

            builder.ToTable("MUADIL");
        }
    }
}
