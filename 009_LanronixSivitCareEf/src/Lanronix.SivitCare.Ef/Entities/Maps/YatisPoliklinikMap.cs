/*
 * Maps YatisPoliklinik onto YATIS_POLIKLINIK for EF Core. It names each column, requires Id,
 * KimlikId, ProtokolNo and KayitTarihi, and declares Id as the key under the constraint name
 * PK_YATISPOLIKLINIK.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable
#pragma warning disable

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class YatisPoliklinikMap : IEntityTypeConfiguration<YatisPoliklinik>
    {
        public void Configure(EntityTypeBuilder<YatisPoliklinik> builder)
        {
            // HasSequence<int> comes from the LanroNix extensions and receives the sequence name
            // YATPOL_SIRANO for Id. That library defines how the sequence feeds the value.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence<int>("YATPOL_SIRANO");
            builder.Property(p => p.KimlikId).HasColumnName("KIMLIK_NO").IsRequired();
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO").IsRequired();
            builder.Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI").IsRequired();
            builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
            builder.Property(p => p.Doktor).HasColumnName("DOKTOR");
            // KurumKod maps to KURUM_KODU, so the property and column names differ here.
            builder.Property(p => p.KurumKod).HasColumnName("KURUM_KODU");
            builder.Property(p => p.DosyaTuru).HasColumnName("DOSYA_TURU");
            builder.Property(p => p.GunubirlikYatis).HasColumnName("GUNUBIRLIK_YATIS");

            builder.HasKey(p => p.Id).HasName("PK_YATISPOLIKLINIK");

            builder.ToTable("YATIS_POLIKLINIK");
        }
    }
}
