/*
 * Maps HdsRcp to HDS_RCP, with Id as key PK_HDS_RCP from the HDS_RCP_ID sequence and required stay
 * link and date.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class HdsRcpMap : IEntityTypeConfiguration<HdsRcp>
{
    public void Configure(EntityTypeBuilder<HdsRcp> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("HDS_RCP_ID");
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_ID").IsRequired();
        // The acceptance status is free text of at most 50 characters.
        builder.Property(p => p.KabulDurumu).HasColumnName("KABUL_DURUMU").HasMaxLength(50);
        builder.Property(p => p.EkleneTarih).HasColumnName("EKLENE_TARIH").IsRequired();
        builder.HasKey(p => p.Id).HasName("PK_HDS_RCP");
        builder.ToTable("HDS_RCP");
    }
}
