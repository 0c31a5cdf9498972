/*
 * Maps EczUrunDozBilgisi onto ECZ_URUN_DOZ_BILGISI. It names every column, marks five of them
 * required, feeds the Id from a named sequence and declares one two-column index.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class EczUrunDozBilgisiMap : IEntityTypeConfiguration<EczUrunDozBilgisi>
    {
        public void Configure(EntityTypeBuilder<EczUrunDozBilgisi> builder)
        {
            // Properties marked IsRequired become NOT NULL columns. The others, such as
            // ISLEM_TARIHI and the two KRITER columns, take their nullability from the entity's
            // property types under EF Core conventions.
            builder.Property(p => p.Doz)
                .HasColumnName("DOZ")
                .IsRequired();

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN")
                .IsRequired();

            builder.Property(p => p.Kriter1)
                .HasColumnName("KRITER1");

            builder.Property(p => p.Kriter2)
                .HasColumnName("KRITER2");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            builder.Property(p => p.SabitKurumId)
                .HasColumnName("SABIT_KURUM_ID");

            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ECZ_URUN_DOZ_BILGISI_ID");

            builder.Property(p => p.Tur)
                .HasColumnName("TUR")
                .IsRequired();

            builder.Property(p => p.UrunKodu)
                .HasColumnName("URUN_KODU")
                .IsRequired();

            builder.HasKey(p => p.Id)
                .HasName("ECZ_URUN_DOZ_BILGISI_PK");

            // The index key runs UrunKodu and then Tur. It therefore serves lookups by product
            // code alone, or by code and TUR together, but not by TUR alone.
            builder.HasIndex(p => new { p.UrunKodu, p.Tur })
                .HasName("INX_EUDB_URUNKODU");

            builder.ToTable("ECZ_URUN_DOZ_BILGISI");
        }
    }
}
