/*
 * Maps NakilTakip onto NAKILTAKIP. Each row records a sending and a receiving ONKAYIT number, the
 * NAKIL_EDEN and NAKIL_KABUL_EDEN ids with their two dates, and a protocol number with its
 * one-character YAT_POL.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class NakilTakipMap : IEntityTypeConfiguration<NakilTakip>
    {
        public void Configure(EntityTypeBuilder<NakilTakip> builder)
        {
            builder.ToTable("NAKILTAKIP");
            builder.HasKey(e => e.Id).HasName("PK_NAKILTAKIP");
            // SIRA_NO is required and uses the NAKILTAKIP_SIRANO sequence, and the key constraint
            // declared above is named PK_NAKILTAKIP.
            builder.Property(e => e.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence<int>("NAKILTAKIP_SIRANO");
            builder.Property(e => e.NakilEdenOnkayitId).HasColumnName("NAKIL_EDEN_ONKAYITSIRANO");
            builder.Property(e => e.NakilEdenId).HasColumnName("NAKIL_EDEN");
            builder.Property(e => e.NakilEtmeTarihi).HasColumnName("NAKIL_ETME_TARIHI");
            builder.Property(e => e.NakilEdilenOnkayitId).HasColumnName("NAKIL_EDILEN_ONKAYITSIRANO");
            builder.Property(e => e.NakilKabulEdenId).HasColumnName("NAKIL_KABUL_EDEN");
            builder.Property(e => e.NakilKabulTarihi).HasColumnName("NAKIL_KABUL_TARIHI");
            builder.Property(e => e.ProtokolNo).HasColumnName("PROTOKOL_NO");
            builder.Property(e => e.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
            // IDX_NAKILTAKIP_ID is declared unique on the same column as the primary key.
            builder.HasIndex(e => e.Id).HasDatabaseName("IDX_NAKILTAKIP_ID").IsUnique();
        }
    }
}
