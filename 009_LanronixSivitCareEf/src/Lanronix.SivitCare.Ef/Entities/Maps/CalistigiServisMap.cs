/*
 * Maps CalistigiServis onto CALISTIGI_SERVIS with a sequence-backed key and four plain columns;
 * the class is internal, so only code in this assembly can refer to it directly.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class CalistigiServisMap : IEntityTypeConfiguration<CalistigiServis>
    {
        public void Configure(EntityTypeBuilder<CalistigiServis> builder)
        {
            // Id is stored in SIRA_NO, made NOT NULL and filled through HasSequence with
            // CALISTIGI_SERVIS_SIRANO.
            builder.Property(p => p.Id)
             .HasColumnName("SIRA_NO")
             .IsRequired()
             .HasSequence<int>("CALISTIGI_SERVIS_SIRANO");

            builder.Property(p => p.DoktorKodu).
                HasColumnName("DOKTOR_KODU");

            builder.Property(p => p.GorevServis).
                HasColumnName("GOREV_SERVIS");

            builder.Property(p => p.GorevServisAlt).
                HasColumnName("GOREV_SERVIS_ALT");

            builder.Property(p => p.GorevYeri).
                HasColumnName("GOREV_YERI");

            // The constraint is named PK_CALISTIGISERVIS, without the underscore that the table
            // name has.
            builder.HasKey(p => p.Id)
                .HasName("PK_CALISTIGISERVIS");

            builder.ToTable("CALISTIGI_SERVIS");
        }
    }
}
