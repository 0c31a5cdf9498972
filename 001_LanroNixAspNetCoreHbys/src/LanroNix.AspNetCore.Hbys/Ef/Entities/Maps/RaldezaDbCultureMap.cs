/*
 * Maps RaldezaDbCulture to RALDEZA_DB_CULTURE, giving each property an explicit column name and
 * each text property a length limit, with Id stored in SIRA_NO as the key.
 */
using LanroNix.EntityFrameworkCore.Extensions;

namespace LanroNix.AspNetCore.Hbys.Ef.Entities.Maps;

internal class RaldezaDbCultureMap : IEntityTypeConfiguration<RaldezaDbCulture>
{
     public void Configure(EntityTypeBuilder<RaldezaDbCulture> builder)
        {
            // Id is tied to the SEQ_RALDEZA_DB_CULTURE sequence, which HbysContext declares to
            // start at 1 and step by 1.
            builder.Property(p => p.Id).HasSequence("SEQ_RALDEZA_DB_CULTURE").IsRequired().HasColumnName("SIRA_NO");
            builder.Property(p => p.Adi).HasMaxLength(500).HasColumnName("ADI");
            builder.Property(p => p.Culture).HasMaxLength(20).HasColumnName("CULTURE");
            builder.Property(p => p.Aktif).HasColumnName("AKTIF");
            builder.Property(p => p.Territory).HasMaxLength(50).HasColumnName("TERRITORY");
            builder.Property(p => p.Language).HasMaxLength(50).HasColumnName("LANGUAGE");
            builder.Property(p => p.DateLanguage).HasMaxLength(50).HasColumnName("DATELANGUAGE");
            builder.Property(p => p.DateFormat).HasMaxLength(50).HasColumnName("DATEFORMAT");
            builder.Property(p => p.TimestampFormat).HasMaxLength(50).HasColumnName("TIMESTAMPFORMAT");
            builder.Property(p => p.Sort).HasMaxLength(50).HasColumnName("SORT");
            // The SortDatePattern property is stored in the SHORT_DATE_PATTERN column.
            builder.Property(p => p.SortDatePattern).HasMaxLength(50).HasColumnName("SHORT_DATE_PATTERN");
            builder.Property(p => p.LongDatePattern).HasMaxLength(50).HasColumnName("LONG_DATE_PATTERN");
            // The separator column holds a single character, such as '.' or '/'.
            builder.Property(p => p.DateSepatator).HasMaxLength(1).HasColumnName("DATE_SEPARATOR");
            builder.Property(p => p.FirstDayOfWeek).HasColumnName("FIRST_DAY_OF_WEEK");
            builder.Property(p => p.Direction).HasMaxLength(10).HasColumnName("DIRECTION");

            builder.HasKey(r => r.Id);

            // The Culture index is not unique, so several rows may share a culture code.
            builder.HasIndex(x => x.Culture);

            builder.ToTable("RALDEZA_DB_CULTURE");
        }
}
