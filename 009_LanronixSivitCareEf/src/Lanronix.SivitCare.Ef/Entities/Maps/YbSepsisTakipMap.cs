/*
 * Maps YbSepsisTakip to YB_SEPSIS_TAKIP, with Id as key PK_YB_SEPSIS_TAKIP from the
 * YB_SEPSIS_TAKIP_ID sequence. Stay link and sepsis date are required; stage, status, scores and
 * flags are nullable ints.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class YbSepsisTakipMap : IEntityTypeConfiguration<YbSepsisTakip>
{
    public void Configure(EntityTypeBuilder<YbSepsisTakip> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("YB_SEPSIS_TAKIP_ID");
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_ID").IsRequired();
        builder.Property(p => p.SepsisEvre).HasColumnName("SEPSIS_EVRE");
        builder.Property(p => p.Durum).HasColumnName("DURUM");
        // SepsisTarihi is required here, not EKLENE_TARIH as in other tables.
        builder.Property(p => p.SepsisTarihi).HasColumnName("SEPSIS_TARIHI").IsRequired();
        // Procalcitonin data is stored as text up to 100 characters, not as a number.
        builder.Property(p => p.ProkalsitoninData).HasColumnName("PROKALSITONIN_DATA").HasMaxLength(100);
        builder.Property(p => p.VazopressorVeridemi).HasColumnName("VAZOPRESSOR_VERIDEMI");
        // SOFA and qSOFA scores are nullable ints, so a row may hold neither.
        builder.Property(p => p.SofaScore).HasColumnName("SOFA_SCORE");
        builder.Property(p => p.QsofaScore).HasColumnName("QSOFA_SCORE");
        builder.Property(p => p.Deleted).HasColumnName("DELETED");
        builder.HasKey(p => p.Id).HasName("PK_YB_SEPSIS_TAKIP");
        builder.ToTable("YB_SEPSIS_TAKIP");
    }
}
