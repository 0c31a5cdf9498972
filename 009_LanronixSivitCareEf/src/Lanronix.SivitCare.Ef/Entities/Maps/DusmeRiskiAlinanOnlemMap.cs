/*
 * Maps DusmeRiskiAlinanOnlem to DUSME_RISKI_ALINAN_ONLEM for EF Core. It declares a
 * sequence-linked SIRA_NO key, four further columns whose nullability and size follow EF
 * conventions, a named primary key and one two-column index.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class DusmeRiskiAlinanOnlemMap : IEntityTypeConfiguration<DusmeRiskiAlinanOnlem>
    {
        public void Configure(EntityTypeBuilder<DusmeRiskiAlinanOnlem> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("DUSME_RISKI_ALINAN_ONLEM_ID");

            builder.Property(p => p.OlcekId)
                .HasColumnName("OLCEK_ID");

            builder.Property(p => p.OnlemId)
                .HasColumnName("ONLEM_ID");

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            builder.HasKey(p => p.Id)
                .HasName("PK_DUSMERISKIALINANONLEM");

            // The index orders its columns as OLCEK_ID, then ONLEM_ID. It can therefore serve
            // lookups on OLCEK_ID alone or on both columns, but ONLEM_ID alone is not its leading
            // column.
            builder.HasIndex(p => new { p.OlcekId, p.OnlemId })
                .HasDatabaseName("NDX_DUSMERISKIONLEM_1");

            builder.ToTable("DUSME_RISKI_ALINAN_ONLEM");

        }
    }
}
