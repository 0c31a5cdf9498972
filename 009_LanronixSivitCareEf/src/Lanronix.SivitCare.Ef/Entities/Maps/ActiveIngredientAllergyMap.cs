/*
 * Maps ActiveIngredientAllergy onto the ETKIN_MADDE_ALERJI table for EF Core. The configuration
 * sets a named key constraint, a sequence-backed id, four named single-column indexes, and the
 * column names and lengths. All the fluent calls feed one model that is built afterwards, so their
 * order, such as ToTable coming last, does not change the result.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class ActiveIngredientAllergyMap: IEntityTypeConfiguration<ActiveIngredientAllergy>
{
    public void Configure(EntityTypeBuilder<ActiveIngredientAllergy> builder)
    {
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence<int>("ETKIN_MADDE_ALERJI_ID");
        // The primary key constraint gets the explicit name PK_ETKIN_MADDE_ALERJI instead of the
        // name EF Core would generate.
        builder.HasKey(p => p.Id).HasName("PK_ETKIN_MADDE_ALERJI");
        // Each index covers one column and carries a fixed database name. Changing a name here
        // changes the schema a migration would produce.
        builder.HasIndex(p => p.IslemTarihi).HasDatabaseName("ETKINMADDEALERJI_IDX1");
        builder.HasIndex(p => p.EtkinMaddeAdi).HasDatabaseName("ETKINMADDEALERJI_IDX2");
        builder.HasIndex(p => p.KimlikNo).HasDatabaseName("ETKINMADDEALERJI_IDX3");
        builder.HasIndex(p => p.EtkinMaddeKodu).HasDatabaseName("ETKINMADDEALERJI_IDX4");
        builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
        builder.Property(p => p.EtkinMaddeKodu).HasColumnName("ETKIN_MADDE_KODU").HasMaxLength(15);
        builder.Property(p => p.EtkinMaddeAdi).HasColumnName("ETKIN_MADDE_ADI").HasMaxLength(100);
        builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO");
        builder.Property(p => p.Doktor).HasColumnName("DOKTOR");
        builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(250);
        builder.Property(p => p.Belirtiler).HasColumnName("BELIRTILER");
        builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
        builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
        builder.ToTable("ETKIN_MADDE_ALERJI");
    }
}
