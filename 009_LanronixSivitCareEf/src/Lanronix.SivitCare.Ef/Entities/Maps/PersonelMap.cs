/*
 * Maps Personel onto PER_PERSONEL, giving the name, code and flag properties their column names
 * and length caps. SIRA_NO is the required key from the PER_PERSONEL_SIRANO sequence, under the
 * constraint name PK_PERPERSONEL. The key property sits mid-list, which changes nothing, because
 * each Property call only configures its own property.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

/// <summary>
/// <see cref="Personel"/> entitesinin tablo tanımlamalarının yapıldığı class
/// </summary>
internal class PersonelMap : IEntityTypeConfiguration<Personel>
{

    /// <inheritdoc cref="IEntityTypeConfiguration{Personel}.Configure" />
    public void Configure(EntityTypeBuilder<Personel> builder)
    {
        builder.Property(p => p.PersonelAdi).HasColumnName("PERSONEL_ADI").HasMaxLength(30);
        builder.Property(p => p.Soyadi).HasColumnName("SOYADI").HasMaxLength(30);
        builder.Property(p => p.Durumu).HasColumnName("DURUMU");
        // UNVANI and UNVAN, like BRANSI and BRANS, are separate columns mapped to separate
        // properties. Changing one column of a pair does not touch the other.
        builder.Property(p => p.Unvani).HasColumnName("UNVANI");
        builder.Property(p => p.GorevYeri).HasColumnName("GOREV_YERI");
        builder.Property(p => p.Bransi).HasColumnName("BRANSI");
        builder.Property(p => p.SicilNo).HasColumnName("SICIL_NO").HasMaxLength(30);
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("PER_PERSONEL_SIRANO");
        // GSM is capped at 17 characters, TC_KIMLIK_NO at 11 and ISTEN_AYRILDI at one.
        builder.Property(p => p.Gsm).HasColumnName("GSM").HasMaxLength(17);
        builder.Property(p => p.TcKimlikNo).HasColumnName("TC_KIMLIK_NO").HasMaxLength(11);
        builder.Property(p => p.Unvan).HasColumnName("UNVAN");
        builder.Property(p => p.Brans).HasColumnName("BRANS");
        builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
        builder.Property(p => p.IstenAyrildi).HasColumnName("ISTEN_AYRILDI").HasMaxLength(1);

        builder.HasKey(p => p.Id).HasName("PK_PERPERSONEL");
        builder.ToTable("PER_PERSONEL");
    }
}
