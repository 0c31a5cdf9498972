/*
 * Maps IcPatientRestriction to the YB_HASTA_KISITLAMA table inside a file-scoped namespace. Only
 * the key is marked required. Every other column follows its CLR type for nullability, and YatPol
 * is the one length-capped column, at one character. ISLEM_YAPAN and ISLEM_TARIHI are bound to
 * properties named IslemYapan and IslemTarihi, rather than the TransactionByUser and
 * TransactionDate names the other maps here use.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums.Restriction;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class IcPatientRestrictionMap : IEntityTypeConfiguration<IcPatientRestriction>
{
    public void Configure(EntityTypeBuilder<IcPatientRestriction> builder)
    {
        builder.Property(p => p.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired()
            .HasSequence("YB_HASTA_KISITLAMA_SIRANO");

        builder.Property(p => p.KisitlamaNedeni)
               .HasColumnName("KISITLAMA_NEDENI");

        builder.Property(p => p.AlinanOnlemler)
               .HasColumnName("ALINAN_ONLEMLER");

        builder.Property(p => p.KaldirmaKriteri)
               .HasColumnName("KALDIRMA_KRITERI");

        builder.Property(p => p.YatPol)
            .HasMaxLength(1)
            .HasColumnName("YAT_POL");

        builder.Property(p => p.ProtokolNo)
            .HasColumnName("PROTOKOL_NO");

        builder.Property(p => p.IslemYapan)
            .HasColumnName("ISLEM_YAPAN");

        builder.Property(p => p.IslemTarihi)
            .HasColumnName("ISLEM_TARIHI");

        builder.Property(p => p.OturumKodu)
            .HasColumnName("OTURUM_KODU");

        builder.Property(p => p.Deleted)
            .HasColumnName("SILINDI");

        builder.Property(p => p.DeleteDate)
            .HasColumnName("SILINME_TARIHI");

        builder.Property(p => p.KaldirmaTarihi)
            .HasColumnName("KALDIRMA_TARIHI");

        // OnkayitId maps to ONKAYIT_SIRANO. No relationship is configured for it here, so
        // Configure only fixes its column name.
        builder.Property(p => p.OnkayitId)
            .HasColumnName("ONKAYIT_SIRANO");

        builder.Property(p => p.KisitlamaTipi)
            .HasColumnName("KISITLAMA_TIPI");

        builder.Property(p => p.KararVerenHekim)
            .HasColumnName("KARAR_VEREN_HEKIM");

        builder.Property(p => p.KisitlamaYontemi)
            .HasColumnName("KISITLAMA_YONTEMI");

        builder.Property(p => p.BagliBolge)
            .HasColumnName("BAGLI_BOLGE");

        builder.Property(p => p.KaldirmaNotu)
            .HasColumnName("KALDIRMA_NOTU");

        // The key constraint is named YB_HASTA_KISITLAMA_PK, which keeps the schema's own name
        // rather than EF Core's PK_ default.
        builder.HasKey(p => p.Id).HasName("YB_HASTA_KISITLAMA_PK");
        builder.ToTable("YB_HASTA_KISITLAMA");
    }
}
