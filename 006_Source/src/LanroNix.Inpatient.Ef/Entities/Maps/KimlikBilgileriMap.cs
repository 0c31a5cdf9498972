/*
 * Maps KimlikBilgileri to KIMLIK_BILGILERI, with a sequence-backed key named PK_KIMLIKBILGILERI
 * and with sex, patient name and surname marked required.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class KimlikBilgileriMap : IEntityTypeConfiguration<KimlikBilgileri>
{
    public void Configure(EntityTypeBuilder<KimlikBilgileri> builder)
    {
        builder.Property(p => p.Id)
            .HasColumnName("KIMLIK_NO")
            .IsRequired()
            .HasSequence("KIMLIK_NO");

        // CINSIYET holds one character, so a Sex value longer than one character does not fit the
        // mapped column.
        builder.Property(p => p.Sex)
            .HasColumnName("CINSIYET")
            .HasMaxLength(1)
            .IsRequired();

        builder.Property(p => p.BirthDate).HasColumnName("DOGUM_TARIHI");

        builder.Property(p => p.PatientName)
            .HasColumnName("HASTA_ADI")
            .HasMaxLength(60)
            .IsRequired();

        builder.Property(p => p.Surname)
            .HasColumnName("SOYADI")
            .HasMaxLength(60)
            .IsRequired();
        
        // Unlike the name columns, this one is not marked required, and it is capped at 12
        // characters.
        builder.Property(p => p.CitizenId)
            .HasColumnName("TCKIMLIK_NO")
            .HasMaxLength(12);

        builder.HasKey(p => p.Id).HasName("PK_KIMLIKBILGILERI");

        builder.ToTable("KIMLIK_BILGILERI");
    }
}
