/*
 * Maps the ApacheScoreSub entity onto the APACHE_SKORLAMA_ALT table, giving each property its
 * column name and setting the key. EF Core runs Configure once while building the model, so these
 * settings hold for every query and save of this entity.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class ApacheSkorlamaAltMap : IEntityTypeConfiguration<ApacheScoreSub>
    {

        public void Configure(EntityTypeBuilder<ApacheScoreSub> builder)
        {
            // Id is required and bound through HasSequence to the name APACHE_SKORLAMA_ALT_ID.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("APACHE_SKORLAMA_ALT_ID");
            builder.Property(p => p.UstId).HasColumnName("UST_SIRANO");
            builder.Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI");
            builder.Property(p => p.KayitEden).HasColumnName("KAYIT_EDEN");
            // Only Deger has a length limit, 20; the other columns get the provider's default.
            builder.Property(p => p.Deger).HasColumnName("DEGER").HasMaxLength(20);
            builder.Property(p => p.Tur).HasColumnName("TUR");

            builder.HasKey(p => p.Id).HasName("APACHE_SKORLAMA_ALT_PK");
            builder.ToTable("APACHE_SKORLAMA_ALT");
            return;
        }
    }
}
