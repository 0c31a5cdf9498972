/*
 * Maps DoktorBilgileri to the DOKTORBILGILERI table, with explicit column names, length limits on
 * the text columns and a named primary key.
 */
using Microsoft.EntityFrameworkCore;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

class DoktorBilgileriMap : IEntityTypeConfiguration<DoktorBilgileri>
{
    public void Configure(EntityTypeBuilder<DoktorBilgileri> builder)
    {
        builder.Property(p => p.Adsoyad).HasColumnName("ADSOYAD").HasMaxLength(40);
        builder.Property(p => p.Bransi).HasColumnName("BRANSI");
        builder.Property(p => p.Goster).HasColumnName("GOSTER");
        builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
        // The key column here is SIRANO with no underscore, unlike the SIRA_NO used by most of the
        // other maps. Its sequence name is DOKTOR_SIRANO.
        builder.Property(p => p.Id).HasColumnName("SIRANO").IsRequired().HasSequence("DOKTOR_SIRANO");
        // HasMaxLength(11) caps TCKIMLIKNO at eleven characters in the model.
        builder.Property(p => p.TcKimlikNo).HasColumnName("TCKIMLIKNO").HasMaxLength(11);
        builder.Property(p => p.Unvan).HasColumnName("UNVAN").HasMaxLength(30);
        // Both EHU_ONAYI_VEREBILIR columns, the regular one and the MESAIDISI one, are limited to
        // a single character each.
        builder.Property(p => p.EhuOnayiVerebilir).HasColumnName("EHU_ONAYI_VEREBILIR").HasMaxLength(1);
        builder.Property(p => p.EhuOnayiVerebilirMesaiDisi).HasColumnName("EHU_ONAYI_VEREBILIR_MESAIDISI").HasMaxLength(1);
        builder.Property(p => p.DoktorTescilNo).HasColumnName("DOKTOR_TESCIL_NO").HasMaxLength(30);
        builder.HasKey(p => p.Id).HasName("PK_DOKTORBILGILERI");
        builder.ToTable("DOKTORBILGILERI");
    }
}
