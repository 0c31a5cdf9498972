/*
 * Maps IcJobAssign onto the IC_JOB_ASSIGN table with explicit column names. Its key column is ID,
 * tied to the IC_JOB_ASSIGN_ID sequence through the LanroNix extension, and the primary key
 * constraint carries a fixed name.
 */
using static Lanronix.SivitCare.Ef.Entities.Enums.IcJob;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcJobAssignMap : IEntityTypeConfiguration<IcJobAssign>
    {
        public void Configure(EntityTypeBuilder<IcJobAssign> builder)
        {
            builder.Property(p => p.Id)
                   .HasColumnName("ID")
                   .IsRequired(true)
                   .HasSequence<int>("IC_JOB_ASSIGN_ID");

            // VisitId, JobId, RecordDate, StartDate and AssignType are marked required, while
            // EndDate, AssignUserId and ApplyTime are left optional in the model.
            builder.Property(p => p.VisitId)
                   .HasColumnName("VISIT_ID")
                   .IsRequired(true);

            builder.Property(p => p.JobId)
                   .HasColumnName("JOB_ID")
                   .IsRequired(true);

            // Description is capped at 4000 characters, the same limit IcJobRulesMap uses for its
            // DESCRIPTION column.
            builder.Property(p => p.Description)
                   .HasColumnName("DESCRIPTION")
                   .HasMaxLength(4000);

            builder.Property(p => p.RecordDate)
                   .HasColumnName("RECORD_DATE")
                   .IsRequired(true);

            builder.Property(p => p.StartDate)
                   .HasColumnName("START_DATE")
                   .IsRequired(true);

            builder.Property(p => p.EndDate)
                   .HasColumnName("END_DATE");

            builder.Property(p => p.AssignType)
                   .HasColumnName("ASSIGN_TYPE")
                   .IsRequired(true);

            builder.Property(p => p.AssignUserId)
                   .HasColumnName("ASSIGN_USERID");

            builder.Property(p => p.ApplyTime)
                   .HasColumnName("APPLY_TIME");

            // The key constraint name SYS_C00651174 is set so the model matches the existing
            // constraint; no indexes are declared for this table.
            builder.HasKey(p => p.Id)
                   .HasName("SYS_C00651174");

            builder.ToTable("IC_JOB_ASSIGN");
        }
    }
}
