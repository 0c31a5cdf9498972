/*
 * Maps SkrsSabit to SKRSSABITLER, keyed by the pair of system number and code, with named indexes
 * on Aktif and AlanAdi.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class SkrsSabitMap : IEntityTypeConfiguration<SkrsSabit>
    {
        public void Configure(EntityTypeBuilder<SkrsSabit> builder)
        {
            builder.Property(p => p.SbrsSistemNo).IsRequired().HasColumnName("SBRS_SISTEM_NO");
            builder.Property(p => p.Kodu).IsRequired().HasColumnName("KODU");
            builder.Property(p => p.AlanAdi).IsRequired().HasMaxLength(500).HasColumnName("ALAN_ADI");
            builder.Property(p => p.Aktif).IsRequired().HasColumnName("AKTIF");
            builder.Property(p => p.GosterimSirasi).HasColumnName("GOSTERIM_SIRASI");
            // With this composite key a Kodu is unique only within its SbrsSistemNo: rows (1, 10)
            // and (2, 10) can both exist, but a second (1, 10) violates PK_SKRSSABITLER.
            builder.HasKey(p => new { p.SbrsSistemNo, p.Kodu })
                .HasName("PK_SKRSSABITLER");
            builder.HasIndex(p => p.Aktif)
                .HasDatabaseName("SKRSSABITLER_AKTIF");
            builder.HasIndex(p => p.AlanAdi)
                .HasDatabaseName("SKRSSABITLER_ALANADI");
            builder.ToTable("SKRSSABITLER");
        }
    }
}
