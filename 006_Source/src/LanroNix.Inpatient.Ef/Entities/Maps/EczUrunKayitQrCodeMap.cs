/*
 * Maps the EczUrunKayitQrCode entity to the ECZ_URUN_GIRIS_KAREKOD table, whose name differs from
 * the entity's, and binds each property to a named column.
 */
using LanroNix.Inpatient.Ef.Entities;
using LanroNix.Inpatient.Ef.Entities.Maps;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps;

internal class EczUrunKayitQrCodeMap : IEntityTypeConfiguration<EczUrunKayitQrCode>
{
    public void Configure(EntityTypeBuilder<EczUrunKayitQrCode> builder)
    {
        // There is no HasKey call, so Id becomes the key through EF Core's convention for a
        // property named Id. Its values come through the ECZ_URUN_GIRIS_KAREKOD_ID sequence passed
        // to HasSequence.
        builder.Property(p => p.Id)
           .HasColumnName("SIRA_NO")
           .IsRequired()
           .HasSequence("ECZ_URUN_GIRIS_KAREKOD_ID");
        
        // None of these columns set a length or IsRequired, so size and nullability follow EF Core
        // defaults and the entity's CLR types.
        builder.Property(p => p.Barkod)
           .HasColumnName("BARKOD");
        
        builder.Property(p => p.SeriNo)
           .HasColumnName("SERI_NO");
        
        builder.Property(p => p.SonKullanmaTarihi)
           .HasColumnName("SON_KULLANMA_TARIHI");
        
        builder.Property(p => p.PartiNo)
           .HasColumnName("PARTI_NO");
        
        builder.Property(p => p.GirisDetayNo)
           .HasColumnName("GIRIS_DETAY_NO");
        
        builder.Property(p => p.ItsDetayNo)
           .HasColumnName("ITS_DETAY_NO");
        
        builder.Property(p => p.CikisTur)
           .HasColumnName("CIKIS_TUR");
        
        builder.Property(p => p.CikisTurId)
           .HasColumnName("CIKIS_TUR_ID");
        
        builder.Property(p => p.Kullanildi)
           .HasColumnName("KULLANILDI");

        builder.ToTable("ECZ_URUN_GIRIS_KAREKOD");
    }
}
