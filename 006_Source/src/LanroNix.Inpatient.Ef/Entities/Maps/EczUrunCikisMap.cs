/*
 * Maps the EczUrunCikis entity onto the ECZ_URUN_CIKIS table for Entity Framework Core. Each
 * property is pinned to an upper-case column name, the Id is tied to a named sequence, and the
 * primary key and three single-column indexes get fixed database names. Configure receives the
 * entity's builder while the EF Core model is being built and only records settings on it.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class EczUrunCikisMap : IEntityTypeConfiguration<EczUrunCikis>
    {
        public void Configure(EntityTypeBuilder<EczUrunCikis> builder)
        {
            // HasMaxLength(1) limits BUTCE_TURU to a single character, so a longer value does not
            // fit the column.
            builder.Property(p => p.ButceTuru)
                .HasColumnName("BUTCE_TURU")
                .HasMaxLength(1);

            builder.Property(p => p.DepoNo)
                .HasColumnName("DEPO_NO");

            builder.Property(p => p.FisId)
                .HasColumnName("FIS_ID");


            builder.Property(p => p.GenelNo)
                .HasColumnName("GENEL_NO");

            builder.Property(p => p.GirisDetayNo)
                .HasColumnName("GIRIS_DETAY_NO");

            builder.Property(p => p.Miktar)
                .HasColumnName("MIKTAR");

            // Id is stored in SIRA_NO, not in a column called ID. The sequence name is passed
            // through the LanroNix extension imported above.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ECZ_URUN_CIKIS_NO");

            builder.Property(p => p.UrunKodu)
                .HasColumnName("URUN_KODU");

            builder.Property(p => p.Yil)
                .HasColumnName("YIL");

            builder.Property(p => p.MuadilKodu)
                .HasColumnName("MUADIL_KODU");

            builder.HasKey(p => p.Id)
                .HasName("SYS_C0014478");

            builder.HasIndex(p => p.Yil)
                .HasName("ECZ_CIKISYILX");

            builder.HasIndex(p => p.GirisDetayNo)
                .HasName("ECZ_EUC_GIRIS_DETAY_NO");

            builder.HasIndex(p => p.UrunKodu)
                .HasName("ECZ_URUNCIKISX");

            builder.ToTable("ECZ_URUN_CIKIS");
        }
    }
}
