/*
 * Maps the IcLatestValue entity to the IC_LATEST_VALUES table. Configure gives each property its
 * column name, marks the identifier, pre-register id and date as required, caps Value at 50
 * characters and names the primary key constraint. EF Core runs it while building the model for a
 * context that applies this configuration.
 */
using System;
using LanroNix.EntityFrameworkCore;
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcLatestValueMap : IEntityTypeConfiguration<IcLatestValue>
    {
        public void Configure(EntityTypeBuilder<IcLatestValue> builder)
        {
            builder.Property(p => p.Id)
               .HasColumnName("ID")
               .IsRequired()
               .HasSequence("IC_LATEST_VALUES_SEQ");

            builder.Property(p => p.PreRegisterId)
                .HasColumnName("PREREGISTER_ID")
                .IsRequired();

            builder.Property(p => p.Date)
                 .HasColumnName("VALUE_DATE")
                 .IsRequired();

            // ValueType, VitalType and ScoreType have no IsRequired call, so whether their columns
            // accept null follows each property's CLR type by EF Core convention.
            builder.Property(p => p.ValueType)
                .HasColumnName("VALUE_TYPE");

            builder.Property(p => p.VitalType)
               .HasColumnName("VITAL_TYPE");

            builder.Property(p => p.ScoreType)
               .HasColumnName("SCORE_TYPE");

            builder.Property(p => p.Value)
                  .HasColumnName("VALUE")
                  .HasMaxLength(50);
            

            builder.HasKey(p => p.Id)
              .HasName("SYS_C0018500");

            builder.ToTable("IC_LATEST_VALUES");
        }
    }
}
