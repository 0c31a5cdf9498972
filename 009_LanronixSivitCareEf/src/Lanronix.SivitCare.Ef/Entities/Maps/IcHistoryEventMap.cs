/*
 * Maps IcHistoryEvent onto the YB_UYARI_GECMIS table. Each property is renamed to its column, with
 * required flags and length limits added where the map sets them. Configure only records metadata,
 * so the order of the calls does not change the model it builds.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcHistoryEventMap : IEntityTypeConfiguration<IcHistoryEvent>
    {
        public void Configure(EntityTypeBuilder<IcHistoryEvent> builder)
        {
            builder.Property(p => p.Id)
                   .HasColumnName("SIRA_NO")
                   .IsRequired(true)
                   .HasSequence<int>("YB_UYARI_GECMIS_SIRANO");

            // Besides Id, ProtocolNo and Date are the only properties this map marks as required;
            // every other column is left to the nullability of its CLR type.
            builder.Property(p => p.ProtocolNo)
                   .HasColumnName("PROTOKOL_NO")
                   .IsRequired(true);

            builder.Property(p => p.YatPol)
                   .HasColumnName("YAT_POL")
                   .HasMaxLength(1);

            builder.Property(p => p.VitalDefinitionId)
                   .HasColumnName("IZLEM_TANIM_ID");

            // DEGER is capped at 50 characters, while ACIKLAMA below allows 4000.
            builder.Property(p => p.Value)
                   .HasColumnName("DEGER")
                   .HasMaxLength(50);

            builder.Property(p => p.Date)
                   .HasColumnName("ISLEM_TARIHI")
                   .IsRequired(true);

            builder.Property(p => p.Description)
                   .HasColumnName("ACIKLAMA")
                   .HasMaxLength(4000);

            builder.Property(p => p.PriorityType)
                   .HasColumnName("UYARI_TURU");

            builder.Property(p => p.YbUyariId)
                   .HasColumnName("YB_UYARI_SIRANO");

            builder.Property(p => p.Aktif)
                   .HasColumnName("AKTIF");

            builder.Property(p => p.KuralTipi)
                   .HasColumnName("KURAL_TIPI");

            // The primary key constraint is named SYS_C0030089 so the model refers to the existing
            // constraint; no indexes are declared for this table here.
            builder.HasKey(p => p.Id)
                   .HasName("SYS_C0030089");

            builder.ToTable("YB_UYARI_GECMIS");
        }
    }
}
