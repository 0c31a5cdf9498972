/*
 * Configures how YatisPoliklinik rows map to YATIS_POLIKLINIK: column names, which fields are
 * required, an explicit named primary key and an Id tied to the named sequence YATPOL_SIRANO.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class YatisPoliklinikMap : IEntityTypeConfiguration<YatisPoliklinik>
{
    public void Configure(EntityTypeBuilder<YatisPoliklinik> builder)
    {
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence<int>("YATPOL_SIRANO");
        // KayitTarihi, KimlikNo, ProtokolNo, YatPol and Id are the only columns marked required;
        // the rest follow their CLR type's nullability.
        builder.Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI").IsRequired();
        builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO").IsRequired();
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
        builder.Property(p => p.PolSer).HasColumnName("POL_SER");
        builder.Property(p => p.PolSerAlt).HasColumnName("POL_SER_ALT");
        builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO").IsRequired();
        builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
        // YAT_POL is one character and required; YUKLENEN_HIZMETLER configures its YAT_POL column
        // the same way.
        builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1).IsRequired();
        builder.Property(p => p.FaturaAcmaTarihi).HasColumnName("FATURAACMATARIHI");
        builder.Property(p => p.CikisTarihi).HasColumnName("CIKIS_TARIHI");

        // The explicit key also names its constraint PK_YATISPOLIKLINIK, the name EF Core uses in
        // generated migrations.
        builder.HasKey(p => p.Id).HasName("PK_YATISPOLIKLINIK");

        builder.ToTable("YATIS_POLIKLINIK");
    }
}
