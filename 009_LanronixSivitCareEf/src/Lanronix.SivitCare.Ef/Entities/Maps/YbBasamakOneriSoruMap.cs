/*
 * Maps YbBasamakOneriSoru onto YB_BASAMAK_ONERI_SORU, with a sequence-backed key, a required KODU
 * column and two optional columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using System.Reflection.Metadata;
using Lanronix.SivitCare.Ef;
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class YbBasamakOneriSoruMap : IEntityTypeConfiguration<YbBasamakOneriSoru>
    {
        public void Configure(EntityTypeBuilder<YbBasamakOneriSoru> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("YB_BASAMAK_ONERI_SORU_SIRANO");
            builder.Property(p => p.Kodu).HasColumnName("KODU").IsRequired();
            // ACIKLAMA and SIRALAMA skip IsRequired, so EF Core takes their nullability from the
            // property types; ACIKLAMA is capped at 4000 characters.
            builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(4000);
            builder.Property(p => p.Siralama).HasColumnName("SIRALAMA");

            // The key constraint keeps its fixed database name.
            builder.HasKey(p => p.Id).HasName("SYS_C0050544");
            builder.ToTable("YB_BASAMAK_ONERI_SORU");
        }
    }
}
