/*
 * Maps TahlilBilgi to TAHLIL_BILGI, with Id as key PK_TAHLIL_BILGI from the TAHLIL_BILGI_ID
 * sequence. KimlikNo and the ONKAYIT_SIRANO stay link are required; the protocol, sex, display,
 * vaccine fields and diagnosis code are optional.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class TahlilBilgiMap : IEntityTypeConfiguration<TahlilBilgi>
{
    public void Configure(EntityTypeBuilder<TahlilBilgi> builder)
    {
        builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("TAHLIL_BILGI_ID");
        builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO").IsRequired();
        // Property OnkayitId is stored in ONKAYIT_SIRANO, not ONKAYIT_ID.
        builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO").IsRequired();
        builder.Property(p => p.YuklenenProtokol).HasColumnName("YUKLENEN_PROTOKOL");
        // Cins is a char? on the entity, so this column holds a single character or null.
        builder.Property(p => p.Cins).HasColumnName("CINS");
        builder.Property(p => p.Goster).HasColumnName("GOSTER");
        builder.Property(p => p.Asi).HasColumnName("ASI");
        // Vaccine note allows 500 characters and diagnosis code 20.
        builder.Property(p => p.AsiAciklama).HasColumnName("ASI_ACIKLAMA").HasMaxLength(500);
        builder.Property(p => p.TaniKodu).HasColumnName("TANI_KODU").HasMaxLength(20);
        builder.HasKey(p => p.Id).HasName("PK_TAHLIL_BILGI");
        builder.ToTable("TAHLIL_BILGI");
    }
}
