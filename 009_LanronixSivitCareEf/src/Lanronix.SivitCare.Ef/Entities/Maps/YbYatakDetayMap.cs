/*
 * Maps YbYatakDetay to the table YB_YATAK_DETAY for Entity Framework Core. Each property gets an
 * upper-case column name, and Id, YatakId and CihazId are marked required. CihazKodu is limited to
 * 50 characters, and Id names the YB_YATAK_DETAY_ID sequence through the HasSequence extension.
 */
using LanroNix.EntityFrameworkCore;
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;
internal class YbYatakDetayMap : IEntityTypeConfiguration<YbYatakDetay>
{
    public void Configure(EntityTypeBuilder<YbYatakDetay> builder)
    {
       builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("YB_YATAK_DETAY_ID");
       builder.Property(p => p.YatakId).HasColumnName("YATAK_ID").IsRequired();
       builder.Property(p => p.CihazKodu).HasColumnName("CIHAZ_KODU").HasMaxLength(50);
       builder.Property(p => p.CihazId).HasColumnName("CIHAZ_ID").IsRequired();

        // The key and the two single-column indexes are given fixed database names, so EF Core
        // uses these names instead of generating its own.
        builder.HasKey(p => p.Id).HasName("PK_YB_YATAK_DETAY");
        builder.HasIndex(p => p.CihazId).HasDatabaseName("YB_YATAK_DETAY_CI");
        builder.HasIndex(p => p.YatakId).HasDatabaseName("YB_YATAK_DETAY_YI");
        
        builder.ToTable("YB_YATAK_DETAY");
    }
}
