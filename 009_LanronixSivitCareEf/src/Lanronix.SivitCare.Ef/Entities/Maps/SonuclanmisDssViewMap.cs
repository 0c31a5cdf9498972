/*
 * Maps SonuclanmisDssView onto the database view VSONUCLANMIS_DSS. The type has no Id, so it is
 * configured as keyless and read per ONKAYIT_SIRANO and package detail code.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class SonuclanmisDssViewMap : IEntityTypeConfiguration<SonuclanmisDssView>
{
    public void Configure(EntityTypeBuilder<SonuclanmisDssView> builder)
    {
        // OnKayitId is read from ONKAYIT_SIRANO, as in the other ONKAYIT_SIRANO-based mappings.
        builder.Property(p => p.OnKayitId).HasColumnName("ONKAYIT_SIRANO").IsRequired();
        builder.Property(p => p.PaketDetayKodu).HasColumnName("PAKET_DETAY_KODU").IsRequired();
        builder.Property(p => p.ZorunluPaketDetayKodu).HasColumnName("ZORUNLU_PAKET_DETAY_KODU");
        builder.Property(p => p.ZorunluMu).HasColumnName("ZORUNLU_MU").IsRequired();
        builder.Property(p => p.Deger).HasColumnName("DEGER");
        builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA");
        builder.Property(p => p.DetayAciklama).HasColumnName("DETAY_ACIKLAMA");
        // Keyless entity: EF Core never tracks its rows and cannot insert, update or delete them
        // through SaveChanges.
        builder.HasNoKey();
        builder.ToView("VSONUCLANMIS_DSS");
    }
}
