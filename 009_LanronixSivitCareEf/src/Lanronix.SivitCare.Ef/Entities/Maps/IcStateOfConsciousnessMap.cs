/*
 * Maps IcStateOfConsciousness onto the YB_BILINC_DURUMU table. Id is a sequence-tied primary key
 * and each property is bound to its column. Only Id is marked required, so every other column's
 * nullability comes from its property type.
 */
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class IcStateOfConsciousnessMap : IEntityTypeConfiguration<IcStateOfConsciousness>
    {
        public void Configure(EntityTypeBuilder<IcStateOfConsciousness> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").HasSequence("YB_BILINC_DURUMU_SIRANO").IsRequired();
            builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");
            builder.Property(p => p.Durumu).HasColumnName("DURUMU");
            // ACIKLAMA allows up to 4000 characters, which is the widest limit among these maps.
            // YAT_POL keeps the same one-character limit as the others.
            builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(4000);
            builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
            builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
            // The deletion flag and date are mapped but not filtered here, so callers see rows
            // whatever SILINDI holds.
            builder.Property(p => p.Deleted).HasColumnName("SILINDI");
            builder.Property(p => p.DeleteDate).HasColumnName("SILINME_TARIHI");

            // The explicit key name makes EF Core use SYS_C0047026 rather than
            // PK_YB_BILINC_DURUMU.
            builder.HasKey(p => p.Id).HasName("SYS_C0047026");
            builder.ToTable("YB_BILINC_DURUMU");
        }
    }
}
