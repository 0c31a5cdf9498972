/*
 * Maps YbIzlemTanimSiralama to YB_IZLEM_TANIM_SIRALAMA, with a SIRA_NO key fed from the
 * YB_IZLEM_TANIM_SIRALAMA_SIRANO sequence and a named primary-key constraint.
 */
namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    using LanroNix.EntityFrameworkCore.Extensions;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    internal class YbIzlemTanimSiralamaMap : IEntityTypeConfiguration<YbIzlemTanimSiralama>
    {
        public void Configure(EntityTypeBuilder<YbIzlemTanimSiralama> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").HasSequence("YB_IZLEM_TANIM_SIRALAMA_SIRANO").IsRequired();
            builder.Property(p => p.IzlemTur).HasColumnName("IZLEM_TUR");
            builder.Property(p => p.Siralama).HasColumnName("SIRALAMA");
            // SabitKurumId also appears on YbIzlemTanim, but no relationship between the two
            // tables is configured here.
            builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
            builder.HasKey(p => p.Id).HasName("PK_YB_IZLEM_TANIM_SIRALAMA");
            builder.ToTable("YB_IZLEM_TANIM_SIRALAMA");
        }
    }
}
