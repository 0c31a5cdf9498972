/*
 * Maps the LabDosya entity onto LAB_DOSYA. It gives the table a sequence-fed SIRA_NO key with the
 * constraint name LAB_PK_LABDOSYA and four data columns, two of which hold a single character.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class LabDosyaMap : IEntityTypeConfiguration<LabDosya>
    {
        public void Configure(EntityTypeBuilder<LabDosya> builder)
        {
            // SIRA_NO is required, and the HasSequence extension ties it to the LAB_DOSYA_S
            // sequence.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence<int>("LAB_DOSYA_S");

            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
            builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO");
            builder.Property(p => p.SonucOnayli).HasColumnName("SONUC_ONAYLI").HasMaxLength(1);
            builder.Property(p => p.LabRont).HasColumnName("LAB_RONT").HasMaxLength(1);

            builder.HasKey(p => p.Id).HasName("LAB_PK_LABDOSYA");

            builder.ToTable("LAB_DOSYA");
        }
    }
}
