/*
 * Maps EczUrunGirisGenel onto ECZ_URUN_GIRIS_GENEL with column names, two length limits, a
 * sequence-backed Id and a year index.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Inpatient.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class EczUrunGirisGenelMap : IEntityTypeConfiguration<EczUrunGirisGenel>
    {
        public void Configure(EntityTypeBuilder<EczUrunGirisGenel> builder)
        {
            builder.Property(p => p.DepoNo)
                .HasColumnName("DEPO_NO");

            // GELDIGI_FASIL is capped at 40 characters and YAT_POL below is capped at one. The
            // remaining columns get no length limit from this map.
            builder.Property(p => p.GeldigiFasil)
                .HasColumnName("GELDIGI_FASIL")
                .HasMaxLength(40);


            builder.Property(p => p.KimlikNo)
                .HasColumnName("KIMLIK_NO");

            builder.Property(p => p.ProtokolNo)
                .HasColumnName("PROTOKOL_NO");

            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ECZ_GENELGIRIS_NO");

            builder.Property(p => p.YatPol)
                .HasColumnName("YAT_POL")
                .HasMaxLength(1);


            builder.Property(p => p.Yil)
                .HasColumnName("YIL");

            // The HasName calls fix the names EF Core uses for the key constraint and the YIL
            // index, in place of its generated defaults.
            builder.HasKey(p => p.Id)
                .HasName("SYS_C0013621");

            builder.HasIndex(p => p.Yil)
                .HasName("ECZ_GIRISGENELYILX");

            builder.ToTable("ECZ_URUN_GIRIS_GENEL");
        }
    }
}
