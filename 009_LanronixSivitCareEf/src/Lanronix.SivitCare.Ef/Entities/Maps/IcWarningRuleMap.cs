/*
 * Maps IcWarningRule onto the YB_UYARI_KURAL table. Id is a sequence-tied key, PROTOKOL_NO and
 * KURAL_TIPI are required columns, and KURAL is limited to 200 characters.
 */
using Lanronix.SivitCare.Ef.Entities;
using Lanronix.SivitCare.Ef.Entities.Enums;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcWarningRuleMap : IEntityTypeConfiguration<IcWarningRule>
    {
        public void Configure(EntityTypeBuilder<IcWarningRule> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").HasSequence("YB_UYARI_KURAL_SIRANO").IsRequired();
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO").IsRequired();
            builder.Property(p => p.KuralTipi).HasColumnName("KURAL_TIPI").IsRequired();
            builder.Property(p => p.Kural).HasColumnName("KURAL").HasMaxLength(200);
            // AKTIF and SIRALAMA carry no IsRequired, so they are nullable only when their
            // property types are.
            builder.Property(p => p.Aktif).HasColumnName("AKTIF");
            builder.Property(p => p.Siralama).HasColumnName("SIRALAMA");

            // Naming the constraint keeps the key as SYS_C0047219 instead of the default
            // PK_YB_UYARI_KURAL.
            builder.HasKey(p => p.Id).HasName("SYS_C0047219");
            builder.ToTable("YB_UYARI_KURAL");
        }
    }
}
