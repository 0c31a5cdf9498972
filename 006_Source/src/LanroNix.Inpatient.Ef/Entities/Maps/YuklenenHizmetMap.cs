/*
 * Maps YuklenenHizmet onto YUKLENEN_HIZMETLER with the same pattern as the YatisPoliklinik map:
 * renamed columns, required fields, an Id tied to a named sequence and an explicitly named primary
 * key.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class YuklenenHizmetMap : IEntityTypeConfiguration<YuklenenHizmet>
{
    public void Configure(EntityTypeBuilder<YuklenenHizmet> builder)
    {
        // The sequence name YUKLENEN_SIRANO differs from YATPOL_SIRANO, so each table's Id draws
        // from its own sequence.
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence<int>("YUKLENEN_SIRANO");
        builder.Property(p => p.Adet).HasColumnName("ADET").IsRequired();
        builder.Property(p => p.DoktorKodu).HasColumnName("DOKTOR_KODU");
        // IsRequired marks FIYAT as NOT NULL in the model, as with ADET, ISLEM_TARIHI,
        // KURUM_HASTA, PROTOKOL_NO, TETKIK_KODU and YAT_POL.
        builder.Property(p => p.Fiyat).HasColumnName("FIYAT").IsRequired();
        builder.Property(p => p.GelirKodu).HasColumnName("GELIR_KODU");
        builder.Property(p => p.GrupKodu).HasColumnName("GRUP_KODU");
        builder.Property(p => p.HastaPayi).HasColumnName("HASTA_PAYI");
        builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI").IsRequired();
        builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
        builder.Property(p => p.KurumHasta).HasColumnName("KURUM_HASTA").HasMaxLength(1).IsRequired();
        builder.Property(p => p.MuadilKodu).HasColumnName("MUADIL_KODU");
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO");
        builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO").IsRequired();
        builder.Property(p => p.TetkikKodu).HasColumnName("TETKIK_KODU").IsRequired();
        builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1).IsRequired();
        builder.Property(p => p.AlisFiyati).HasColumnName("ALIS_FIYATI");
        builder.Property(p => p.UrunGirisSirano).HasColumnName("URUN_GIRIS_SIRANO");
        builder.Property(p => p.DsPuan).HasColumnName("DS_PUAN");
        // I_DOKTOR_KODU is a separate column from DOKTOR_KODU, so the two doctor codes are stored
        // and set independently.
        builder.Property(p => p.DoktorIdIstemYapan).HasColumnName("I_DOKTOR_KODU");

        // No relationship is configured; ProtokolNo and OnkayitId share column names with
        // YATIS_POLIKLINIK, but this map gives EF Core no foreign key between the tables.
        builder.HasKey(p => p.Id).HasName("PK_YUKLENENHIZMETLER");

        builder.ToTable("YUKLENEN_HIZMETLER");
    }
}
