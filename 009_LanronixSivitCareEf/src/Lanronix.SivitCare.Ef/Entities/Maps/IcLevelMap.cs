/*
 * Maps IcLevel to the IC_LEVEL table, giving each property its column name and naming the key
 * constraint. Every mapped column except RECORD_DATE is explicitly marked required. EF Core
 * applies it when it builds the model.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcLevelMap : IEntityTypeConfiguration<IcLevel>
    {
        public void Configure(EntityTypeBuilder<IcLevel> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("ID")
                .IsRequired()
                .HasSequence("IC_LEVEL_SEQ");

            builder.Property(p => p.StepLevel)
                .IsRequired()
                .HasColumnName("STEP_LEVEL");

            builder.Property(p => p.PreRegisterId)
                .IsRequired()
                .HasColumnName("PREREGISTER_ID");

            // TransactionDate is the one property here without IsRequired, so its nullability
            // comes from its CLR type.
            builder.Property(p => p.TransactionDate)
                .HasColumnName("RECORD_DATE");

            builder.Property(p => p.TransactionByUser)
                .IsRequired()
                .HasColumnName("RECORD_BY");

            builder.HasKey(p => p.Id)
                .HasName("SYS_C00656848");

            builder.ToTable("IC_LEVEL");
        }

    }
}
