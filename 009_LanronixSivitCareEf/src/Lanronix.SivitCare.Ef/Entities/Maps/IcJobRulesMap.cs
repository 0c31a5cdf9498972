/*
 * Maps IcJobRules onto the IC_JOB_RULES table with explicit column names and an ID key tied to the
 * IC_JOB_RULES_ID sequence. JobType, TriggerTimeType and AssignType are marked required. Start and
 * end times are each spread over several columns rather than held in one value.
 */
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcJobRulesMap : IEntityTypeConfiguration<IcJobRules>
    {
        public void Configure(EntityTypeBuilder<IcJobRules> builder)
        {
            builder.Property(p => p.Id)
                   .HasColumnName("ID")
                   .IsRequired(true)
                   .HasSequence<int>("IC_JOB_RULES_ID");

            builder.Property(p => p.BranchId)
                   .HasColumnName("BRANCH_ID");

            builder.Property(p => p.JobType)
                   .HasColumnName("JOB_TYPE")
                   .IsRequired(true);

            builder.Property(p => p.TriggerTimeType)
                   .HasColumnName("TRIGGER_TIME_TYPE")
                   .IsRequired(true);

            // The Expression property is stored in the JOB_RULE column, so the property and column
            // names differ here, and any SQL written against the table must use JOB_RULE.
            builder.Property(p => p.Expression)
                   .HasColumnName("JOB_RULE");

            builder.Property(p => p.Description)
                   .HasColumnName("DESCRIPTION")
                   .HasMaxLength(4000);

            // Start time is mapped to three columns: a type, a value and a value-type. End time
            // has only a value and a value-type column, with no matching END_TIME_TYPE.
            builder.Property(p => p.StartTimeType)
                   .HasColumnName("START_TIME_TYPE");

            builder.Property(p => p.StartTimeValue)
                   .HasColumnName("START_TIME_VALUE");

            builder.Property(p => p.StartTimeValueType)
                   .HasColumnName("START_TIME_VALUE_TYPE");

            builder.Property(p => p.EndTimeValue)
                   .HasColumnName("END_TIME_VALUE");

            builder.Property(p => p.EndTimeValueType)
                   .HasColumnName("END_TIME_VALUE_TYPE");

            builder.Property(p => p.AssignType)
                   .HasColumnName("ASSIGN_TYPE")
                   .IsRequired(true);

            builder.Property(p => p.AssignUserId)
                   .HasColumnName("ASSIGN_USERID");

            builder.Property(p => p.InstitutionId)
                   .HasColumnName("INSTITUTION_ID");

            // Active has no required flag in this map, so its nullability follows the property's
            // CLR type.
            builder.Property(p => p.Active)
                   .HasColumnName("ACTIVE");

            // The key constraint name SYS_C00651168 is set explicitly so the model matches the
            // existing constraint; this map declares no indexes.
            builder.HasKey(p => p.Id)
                   .HasName("SYS_C00651168");

            builder.ToTable("IC_JOB_RULES");
        }
    }
}
