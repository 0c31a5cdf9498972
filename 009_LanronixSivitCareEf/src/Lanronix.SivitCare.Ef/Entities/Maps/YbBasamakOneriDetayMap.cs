/*
 * Maps YbBasamakOneriDetay onto YB_BASAMAK_ONERI_DETAY for EF Core. Each row carries a required
 * BasamakOneriId and BasamakSoruId, plus Cevap capped at 10 characters.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable
#pragma warning disable

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class YbBasamakOneriDetayMap : IEntityTypeConfiguration<YbBasamakOneriDetay>
    {
        public void Configure(EntityTypeBuilder<YbBasamakOneriDetay> builder)
        {
            // Id is bound to the YB_BASAMAK_ONERI_DETAY_SIRANO sequence through the extension
            // HasSequence<int>, the same way YatisPoliklinikMap binds its key.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence<int>("YB_BASAMAK_ONERI_DETAY_SIRANO");
            builder.Property(p => p.BasamakOneriId).HasColumnName("BASAMAK_ONERI_SIRANO").IsRequired();
            builder.Property(p => p.BasamakSoruId).HasColumnName("BASAMAK_SORU_SIRANO").IsRequired();
            builder.Property(p => p.Cevap).HasColumnName("CEVAP").HasMaxLength(10);

            // The primary key constraint keeps the fixed name SYS_C0050548 instead of an EF
            // default.
            builder.HasKey(p => p.Id).HasName("SYS_C0050548");

            builder.ToTable("YB_BASAMAK_ONERI_DETAY");
        }
    }
}
