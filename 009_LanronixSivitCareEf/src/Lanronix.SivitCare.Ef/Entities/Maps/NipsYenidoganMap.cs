/*
 * Maps the NipsYenidogan entity onto the NIPS_YENIDOGAN table. EF Core calls Configure while it
 * builds the model, and each call here fixes a column name, store type or index for one property.
 * The key SIRA_NO takes its values from the NIPS_YENIDOGAN_ID sequence. ONKAYIT_SIRA_NO is the
 * only other column marked required, and it has its own index for lookups.
 */
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class NipsYenidoganMap : IEntityTypeConfiguration<NipsYenidogan>
    {
        public void Configure(EntityTypeBuilder<NipsYenidogan> builder)
        {
            // The key constraint is named explicitly, so the database name stays NIPS_YENIDOGAN_PK
            // instead of a name generated by convention.
            builder.HasKey(e => e.Id).HasName("NIPS_YENIDOGAN_PK");

            builder.Property(e => e.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("NIPS_YENIDOGAN_ID")
                .HasPrecision(38,0);

            // HasPrecision(38, 0) allows whole numbers of up to 38 digits with no fractional part;
            // the other numeric columns in this map use the same setting.
            builder.Property(e => e.OnkayitSiraNo)

                .HasColumnName("ONKAYIT_SIRA_NO")
                .IsRequired()
                .HasPrecision(38, 0);

            builder.Property(e => e.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI")
                .HasColumnType("TIMESTAMP");

            builder.Property(e => e.IslemYapan)
                .HasColumnName("ISLEM_YAPAN")
                .HasPrecision(38, 0);

            builder.Property(e => e.OturumKodu)
                .HasColumnName("OTURUM_KODU")
                .HasPrecision(38, 0);

            builder.Property(e => e.AgriTaniLamaId)
            .HasColumnName("AGRI_TANILAMA_ID")
            .HasPrecision(38, 0);

            builder.Property(e => e.KrmdinsOturumId)
            .HasColumnName("KRMDINSOTURUMID")
            .HasPrecision(38, 0);

            builder.Property(e => e.KrmdinsDate)
            .HasColumnName("KRMDINSDATE")
            .HasColumnType("TIMESTAMP");

            // Properties whose names start with Raldeza map to columns prefixed KRMD, so a search
            // by column name will not find the property name.
            builder.Property(e => e.RaldezaLastupOturumId)
            .HasColumnName("KRMDLASTUPOTURUMID")
            .HasPrecision(38, 0);

            builder.Property(e => e.RaldezaLastUpdate)
            .HasColumnName("KRMDLASTUPDATE")
            .HasColumnType("TIMESTAMP");

            builder.Property(e => e.RaldezaVersiyon)
            .HasColumnName("KRMDVERSIYON")
            .HasPrecision(38, 0);


            builder.HasIndex(e => e.OnkayitSiraNo)
                .HasDatabaseName("NDX_NIPS_YENIDOGAN_ONK");

            // Declares a unique index on SIRA_NO under the same name given to the key constraint
            // above.
            builder.HasIndex(e => e.Id)
                .IsUnique()
                .HasDatabaseName("NIPS_YENIDOGAN_PK");

            builder.ToTable("NIPS_YENIDOGAN");
        }
    }
}
