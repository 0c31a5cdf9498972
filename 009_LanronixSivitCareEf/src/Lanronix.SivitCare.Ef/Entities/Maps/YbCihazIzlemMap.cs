/*
 * Maps YbCihazIzlem onto YB_CIHAZ_IZLEM, a row that ties a CIHAZ_ID to an IZLEM_ID along with
 * CIHAZ_TURU, a code, record and update columns, and an AKTIF flag. Both link columns get their
 * own named index.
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
    internal class YbCihazIzlemMap : IEntityTypeConfiguration<YbCihazIzlem>
    {
        public void Configure(EntityTypeBuilder<YbCihazIzlem> builder)
        {
            // The key column here is ID rather than SIRA_NO, drawn from the YB_CIHAZ_IZLEM_ID
            // sequence.
            builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("YB_CIHAZ_IZLEM_ID");
            builder.Property(p => p.CihazId).HasColumnName("CIHAZ_ID").IsRequired();
            builder.Property(p => p.IzlemId).HasColumnName("IZLEM_ID").IsRequired();
            builder.Property(p => p.CihazTuru).HasColumnName("CIHAZ_TURU").IsRequired();
            // IZLEM_CIHAZ_KODU is capped at 20 characters; it and the five columns after it lack
            // IsRequired, so their nullability follows the property types.
            builder.Property(p => p.IzlemCihazKodu).HasColumnName("IZLEM_CIHAZ_KODU").HasMaxLength(20);
            builder.Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI");
            builder.Property(p => p.KayitYapan).HasColumnName("KAYIT_YAPAN");
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
            builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
            builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.Aktif).HasColumnName("AKTIF").IsRequired();

            builder.HasKey(p => p.Id).HasName("SYS_C0018377");
            // Neither index calls IsUnique, so several rows may share one CihazId or IzlemId; each
            // index keeps a fixed database name.
            builder.HasIndex(p => p.CihazId).HasDatabaseName("YB_CIHAZ_IZLEM_CI");
            builder.HasIndex(p => p.IzlemId).HasDatabaseName("YB_CIHAZ_IZLEM_II");
            builder.ToTable("YB_CIHAZ_IZLEM");
        }
    }
}
