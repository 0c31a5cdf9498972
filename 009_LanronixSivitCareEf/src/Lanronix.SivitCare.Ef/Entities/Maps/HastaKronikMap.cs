/*
 * Maps HastaKronik onto the HASTA_KRONIK table. The entity's Id is stored in the KIMLIK_NO column
 * and, together with TaniKodu, forms the primary key. The report fields RaporTesisKodu,
 * RaporTarihi and RaporNo are all required, and the two report codes have length limits.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Lanronix.SivitCare.Ef.Entities;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class HastaKronikMap : IEntityTypeConfiguration<HastaKronik>
{
    public void Configure(EntityTypeBuilder<HastaKronik> builder)
    {
        // Unlike the other maps, Id gets no sequence here; it is only one half of the composite
        // key below.
        builder.Property(p => p.Id)
                    .HasColumnName("KIMLIK_NO")
                    .IsRequired();
        builder.Property(p => p.TaniKodu)
                    .HasColumnName("TANI_KODU")
                    .HasMaxLength(20)
                    .IsRequired();
        builder.Property(p => p.OturumKodu)
                    .HasColumnName("OTURUM_KODU")
                    .IsRequired();
        builder.Property(p => p.TransactionByUser)
                    .HasColumnName("ISLEM_YAPAN")
                    .IsRequired();
        builder.Property(p => p.TransactionDate)
                    .HasColumnName("ISLEM_TARIHI")
                    .IsRequired();
        builder.Property(p => p.RaporTesisKodu)
                    .HasColumnName("RAPOR_TESIS_KODU")
                    .HasMaxLength(15)
                    .IsRequired();
        builder.Property(p => p.RaporTarihi)
                    .HasColumnName("RAPOR_TARIHI")
                    .IsRequired();
        builder.Property(p => p.RaporNo)
                    .HasColumnName("RAPOR_NO")
                    .HasMaxLength(20)
                    .IsRequired();
        builder.Property(p => p.Aktif)
                    .HasColumnName("AKTIF");
        builder.Property(p => p.IlkTaniTarihi)
                    .HasColumnName("ILK_TANI_TARIHI");
        builder.Property(p => p.Spirometri)
            .HasColumnName("SPIROMETRI");

        // The key is the pair (Id, TaniKodu). Rows with KIMLIK_NO 5 and TANI_KODU "A" and "B" can
        // coexist, but a second row with 5 and "A" violates PK_HASTA_KRONIK.
        builder.HasKey(p => new { p.Id, p.TaniKodu })
               .HasName("PK_HASTA_KRONIK");

        builder.ToTable("HASTA_KRONIK");
    }
}
