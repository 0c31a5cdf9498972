/*
 * Maps DytHastaBeslenmeSekli to DYT_HASTA_BESLENEME_SEKLI with EF Core. All three columns are
 * marked required, and the SIRA_NO key is linked to a named sequence under a fixed primary key
 * name. No index is declared, so this model gives lookups by REF_ID no index.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class DytHastaBeslenmeSekliMap: IEntityTypeConfiguration<DytHastaBeslenmeSekli>
    {
        public void Configure(EntityTypeBuilder<DytHastaBeslenmeSekli> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("DYT_HASTA_BESLENEME_SEKLI_ID");

            builder.Property(p => p.RefId)
                .HasColumnName("REF_ID")
                .IsRequired();

            builder.Property(p => p.BeslenmeSekli)
                .HasColumnName("BESLENME_SEKLI")
                .IsRequired();

            builder.HasKey(p => p.Id)
                .HasName("PK_DYTHASTABESLENMESEKLI"); 

            builder.ToTable("DYT_HASTA_BESLENEME_SEKLI");

        }
    }
}
