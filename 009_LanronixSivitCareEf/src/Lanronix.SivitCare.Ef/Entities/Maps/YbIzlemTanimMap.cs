/*
 * Maps YbIzlemTanim to YB_IZLEM_TANIM, the table whose ID key YbIzlemGecmisMap points at through
 * IzlemTanimId.
 */
namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    using LanroNix.EntityFrameworkCore.Extensions;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    internal class YbIzlemTanimMap : IEntityTypeConfiguration<YbIzlemTanim>
    {
        public void Configure(EntityTypeBuilder<YbIzlemTanim> builder)
        {
            // ID comes from the YB_IZLEM_TANIM_ID sequence, and it is the principal key that
            // history rows reference.
            builder.Property(p => p.Id).HasColumnName("ID").HasSequence("YB_IZLEM_TANIM_ID").IsRequired();
            builder.Property(p => p.Adi).HasColumnName("ADI").HasMaxLength(80);
            builder.Property(p => p.Aktif).HasColumnName("AKTIF");
            builder.Property(p => p.Tip).HasColumnName("TIP");
            builder.Property(p => p.Birim).HasColumnName("BIRIM").HasMaxLength(20);
            builder.Property(p => p.Siralama).HasColumnName("SIRALAMA");
            // Overview and CarsafForm are limited to a single character, as YAT_POL is in the
            // history map.
            builder.Property(p => p.Overview).HasColumnName("OVERVIEW").HasMaxLength(1);
            builder.Property(p => p.Kod).HasColumnName("KOD");
            builder.Property(p => p.LoincCode).HasColumnName("LOINCCODE").HasMaxLength(20);
            builder.Property(p => p.GosterimTipi).HasColumnName("GOSTERIM_TIPI");
            builder.Property(p => p.CarsafForm).HasColumnName("CARSAF_FORM").HasMaxLength(1);
            builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
            // The key constraint gets the fixed name PK_YB_IZLEM_TANIM rather than a name
            // generated by convention.
            builder.HasKey(p => p.Id).HasName("PK_YB_IZLEM_TANIM");
            builder.ToTable("YB_IZLEM_TANIM");
        }
    }
}
