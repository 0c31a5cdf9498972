/*
 * Maps the DoktorBekleyenOnaylar entity onto the DOKTOR_BEKLEYEN_ONAYLAR table, giving every
 * property an explicit column name and naming the primary key constraint. Configure only records
 * metadata on the builder, and EF Core reads it when the model is built, so the order of the calls
 * inside it does not change the resulting mapping.
 */
using Microsoft.EntityFrameworkCore;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

class DoktorBekleyenOnaylarMap : IEntityTypeConfiguration<DoktorBekleyenOnaylar>
{
    public void Configure(EntityTypeBuilder<DoktorBekleyenOnaylar> builder)
    {
        // Id becomes the NOT NULL key column SIRA_NO and is given the sequence name through the
        // HasSequence extension. The constraint name PK_DOKTORBEKLEYENONAYLAR is set separately
        // further down.
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("DOKTORBEKLEYENONAYLAR_SIRANO");
        builder.Property(p => p.DoktorKodu).HasColumnName("DOKTOR_KODU");
        builder.Property(p => p.Gonderen).HasColumnName("GONDEREN");
        builder.Property(p => p.GonderenOnkayitId).HasColumnName("GONDEREN_ONKAYIT_SIRANO");
        builder.Property(p => p.GonderenOturumKodu).HasColumnName("GONDEREN_OTURUM_KODU");
        builder.Property(p => p.GondermeTarihi).HasColumnName("GONDERME_TARIHI");
        builder.Property(p => p.KabulEden).HasColumnName("KABUL_EDEN");
        builder.Property(p => p.KabulEdenOnkayitId).HasColumnName("KABUL_EDEN_ONKAYIT_SIRANO");
        builder.Property(p => p.KabulEdenOturumKodu).HasColumnName("KABUL_EDEN_OTURUM_KODU");
        builder.Property(p => p.KabulTarihi).HasColumnName("KABUL_TARIHI");
        builder.Property(p => p.KaynakId).HasColumnName("KAYNAK_SIRANO");
        builder.Property(p => p.Turu).HasColumnName("TURU");
        builder.HasKey(p => p.Id).HasName("PK_DOKTORBEKLEYENONAYLAR");
        builder.ToTable("DOKTOR_BEKLEYEN_ONAYLAR");
    }
}
