/*
 * Maps YbBasamakOneri onto the YB_BASAMAK_ONERI table when this configuration is applied to the
 * model builder, giving every property an explicit column name, marking all eight columns required
 * and fixing the key and its constraint name.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using System.Reflection.Metadata;
using Lanronix.SivitCare.Ef;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class YbBasamakOneriMap : IEntityTypeConfiguration<YbBasamakOneri>
    {
        public void Configure(EntityTypeBuilder<YbBasamakOneri> builder)
        {
            // The key reads SIRA_NO and hands the sequence name to the HasSequence extension, so
            // the name must match the database object exactly.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("YB_BASAMAK_ONERI_SIRANO");
            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO").IsRequired();
            // YAT_POL is sized for a single character.
            builder.Property(p => p.YatPol).HasColumnName("YAT_POL").IsRequired().HasMaxLength(1);
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO").IsRequired();
            builder.Property(p => p.OnerilenBasamak).HasColumnName("ONERILEN_BASAMAK").IsRequired();
            builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI").IsRequired();
            builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN").IsRequired();
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU").IsRequired();

            // Naming the constraint keeps the existing database name instead of EF Core's default
            // PK_YB_BASAMAK_ONERI.
            builder.HasKey(p => p.Id).HasName("SYS_C0050541");
            builder.ToTable("YB_BASAMAK_ONERI");
        }
    }
}
