/*
 * Maps PerTatiller to PER_TATILLER, naming its four columns and capping ACIKLAMA at 100
 * characters.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class PerTatillerMap : IEntityTypeConfiguration<PerTatiller>
    {
        public void Configure(EntityTypeBuilder<PerTatiller> builder)
        {
            // No HasKey call follows in this map. Entity Framework Core therefore picks Id as the
            // key by its naming convention and gives the constraint no explicit name, unlike the
            // other maps here.
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence<int>("PER_TATILLER_SIRANO");

            builder.Property(p => p.Tarih)
                .HasColumnName("TARIH");

            builder.Property(p => p.TatilTuru)
                .HasColumnName("TATIL_TURU");

            builder.Property(p => p.Aciklama)
                .HasColumnName("ACIKLAMA")
                .HasMaxLength(100);

            builder.ToTable("PER_TATILLER");
        }
    }
}
