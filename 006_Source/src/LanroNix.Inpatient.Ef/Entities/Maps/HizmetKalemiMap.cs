/*
 * Maps HizmetKalemi to HIZMET_KALEMI. Rows are keyed on a sequence-backed SIRANO column, and the
 * text lengths of the group code, search code and item name are limited.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    class HizmetKalemiMap : IEntityTypeConfiguration<HizmetKalemi>
    {
        public void Configure(EntityTypeBuilder<HizmetKalemi> builder)
        {
            // This key column is named SIRANO, without the underscore the other maps use, and
            // draws its values from the KALEM_SIRANO sequence.
            builder.Property(p => p.Id)
                .HasColumnName("SIRANO")
                .IsRequired()
                .HasSequence("KALEM_SIRANO");

            builder.Property(p => p.GelirKodu)
                .HasColumnName("GELIR_KODU");

            // GRUP_KODU has the same 15-character limit as GRUP_KODU in HizmetGrubuMap, though no
            // relationship between the two is configured here.
            builder.Property(p => p.GrupKodu)
                .HasColumnName("GRUP_KODU")
                .HasMaxLength(15);

            builder.Property(p => p.KodAra)
                .HasColumnName("KOD_ARA")
                .HasMaxLength(25);

            builder.Property(p => p.TetkikIsmi)
                .HasColumnName("TETKIK_ISMI")
                .HasMaxLength(1000);

            builder.Property(p => p.Goster)
                .HasColumnName("GOSTER");

            builder.HasKey(p => p.Id).HasName("PK_HIZMETKALEMI");

            builder.ToTable("HIZMET_KALEMI");
        }
    }
}
