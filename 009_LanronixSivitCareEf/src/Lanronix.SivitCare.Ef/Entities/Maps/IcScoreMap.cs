/*
 * Maps the IcScore entity onto the YB_SKORLAMA table for Entity Framework Core. Each property gets
 * an explicit column name, most are marked required, and Id is the key under a named constraint.
 * EF Core calls Configure once while it builds the model, so the order of the calls inside it does
 * not matter.
 */
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcScoreMap : IEntityTypeConfiguration<IcScore>
    {
        public void Configure(EntityTypeBuilder<IcScore> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("YB_SKORLAMA_SIRANO");
            // HasMaxLength(1) limits YAT_POL to one character. EF Core does not check string
            // length on save, so a two-character value reaches the database and is rejected there.
            builder.Property(p => p.YatPol).HasColumnName("YAT_POL").IsRequired().HasMaxLength(1);
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO").IsRequired();
            builder.Property(p => p.Tur).HasColumnName("TUR").IsRequired();
            builder.Property(p => p.Skor).HasColumnName("SKOR").IsRequired();
            // OLUM_ORANI, OLUM_ORANI_ARALIK and the two deletion columns have no IsRequired, so
            // their nullability follows the CLR property types.
            builder.Property(p => p.OlumOrani).HasColumnName("OLUM_ORANI");
            builder.Property(p => p.OlumOraniAralik).HasColumnName("OLUM_ORANI_ARALIK").HasMaxLength(100);
            builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI").IsRequired();
            builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN").IsRequired();
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU").IsRequired();
            builder.Property(p => p.Deleted).HasColumnName("SILINDI");
            builder.Property(p => p.DeleteDate).HasColumnName("SILINME_TARIHI");
            
            // Naming the key constraint stops EF Core from using its default name, PK_YB_SKORLAMA.
            builder.HasKey(p => p.Id).HasName("SYS_C0030189");
            builder.ToTable("YB_SKORLAMA");
        }
    }
}
