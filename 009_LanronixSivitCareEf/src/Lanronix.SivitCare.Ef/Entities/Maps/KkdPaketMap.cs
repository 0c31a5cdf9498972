/*
 * Maps KkdPaket onto KKD_PAKET with a sequence-backed SIRA_NO key, a required ADI column of at
 * most 50 characters and an optional GOSTER column.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class KkdPaketMap : IEntityTypeConfiguration<KkdPaket>
{
    public void Configure(EntityTypeBuilder<KkdPaket> builder)
    {
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence(seqName: "KKD_PAKET_ID");

        // IsRequired marks ADI as NOT NULL in the model and in any schema EF Core generates from
        // it.
        builder.Property(p => p.Adi)
            .HasColumnName("ADI")
            .HasMaxLength(50)
            .IsRequired();

        builder.Property(p => p.Goster)
            .HasColumnName("GOSTER");

        builder.HasKey(p => p.Id)
            .HasName("PK_KKD_PAKET");

        builder.ToTable("KKD_PAKET");
    }
}
