/*
 * Maps IlacAlerji onto the ILAC_ALERJI table. Id is tied to the ILAC_ALERJI_ID sequence and every
 * other property gets its column name, with no length limits.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class IlacAlerjiMap : IEntityTypeConfiguration<IlacAlerji>
    {
        public void Configure(EntityTypeBuilder<IlacAlerji> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("ILAC_ALERJI_ID");
            builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
            // None of these columns has a length or required setting, so string columns take the
            // provider's default size.
            builder.Property(p => p.BarkodNo).HasColumnName("BARKOD_NO");
            builder.Property(p => p.KimlikNo).HasColumnName("KIMLIK_NO");
            builder.Property(p => p.Doktor).HasColumnName("DOKTOR");
            builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA");
            builder.Property(p => p.Belirtiler).HasColumnName("BELIRTILER");
            builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");

            // This map has no HasKey call. EF Core's convention therefore takes the property named
            // Id as the primary key, and the constraint gets the default name PK_ILAC_ALERJI.
            builder.ToTable("ILAC_ALERJI");
        }
    }
}
