/*
 * Maps GebeTakip onto table GEBE_TAKIP, with a sequence-backed SIRA_NO key, a required KimlikId
 * and an optional OnkayitId.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

public class GebeTakipMap : IEntityTypeConfiguration<GebeTakip>
{
    public void Configure(EntityTypeBuilder<GebeTakip> builder)
    {                       

        builder
            .Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence("GEBE_TAKIP_SIRANO");


        builder
            .Property(p => p.Goster).HasColumnName("GOSTER");           

       
        // KimlikId is stored in KIMLIK_NO and is NOT NULL. OnkayitId, mapped next, has no such
        // rule in this mapping.
        builder
            .Property(p => p.KimlikId).HasColumnName("KIMLIK_NO")
             .IsRequired();

        builder
            .Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");

      
        builder
            .HasKey(p => p.Id)
            .HasName($"PK_GEBE_TAKIP_SIRA_NO");

      
        builder.ToTable("GEBE_TAKIP");

    }
}
