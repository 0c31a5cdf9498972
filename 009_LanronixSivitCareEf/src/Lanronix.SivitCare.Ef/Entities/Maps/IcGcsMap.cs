/*
 * Maps the IcGcs entity onto the YB_IZLEM_GKS table and names each column explicitly. The SIRA_NO
 * key is tied to the YB_IZLEM_GKS_SIRANO sequence through the LanroNix extension.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcGcsMap : IEntityTypeConfiguration<IcGcs>
    {
        public void Configure(EntityTypeBuilder<IcGcs> builder)
        {
            builder.Property(p => p.Id)
                   .HasColumnName("SIRA_NO")
                   .IsRequired(true)
                   .HasSequence<int>("YB_IZLEM_GKS_SIRANO");

            // YatPol is limited to one character in the model, the same limit the other maps in
            // this folder give their YAT_POL column.
            builder.Property(p => p.YatPol)
                   .HasColumnName("YAT_POL")
                   .HasMaxLength(1);

            builder.Property(p => p.ProtokolNo)
                   .HasColumnName("PROTOKOL_NO");

            builder.Property(p => p.OnkayitId)
                   .HasColumnName("ONKAYIT_SIRANO");

            builder.Property(p => p.Tarih)
                   .HasColumnName("TARIH");

            builder.Property(p => p.Gozler)
                   .HasColumnName("GOZLER");

            builder.Property(p => p.MotorCevap)
                   .HasColumnName("MOTOR_CEVAP");

            builder.Property(p => p.SozelCevap)
                   .HasColumnName("SOZEL_CEVAP");

            builder.Property(p => p.Glasgow)
                   .HasColumnName("GLASGOW");

            // The key constraint name is given exactly as SYS_C0018392 so the model matches the
            // existing constraint; this map declares no indexes.
            builder.HasKey(p => p.Id)
                   .HasName("SYS_C0018392");

            builder.ToTable("YB_IZLEM_GKS");
        }
    }
}
