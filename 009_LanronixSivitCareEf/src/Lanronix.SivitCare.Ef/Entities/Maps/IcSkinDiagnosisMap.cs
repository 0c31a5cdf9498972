/*
 * Maps IcSkinDiagnosis onto the YB_CILT_TANILAMA table, giving each property its column name. Id
 * is the primary key and is tied to the YB_CILT_TANILAMA_SIRANO sequence through the HasSequence
 * extension.
 */
using Lanronix.SivitCare.Ef.Entities;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class IcSkinDiagnosisMap : IEntityTypeConfiguration<IcSkinDiagnosis>
    {
        public void Configure(EntityTypeBuilder<IcSkinDiagnosis> builder)
        {
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").HasSequence("YB_CILT_TANILAMA_SIRANO").IsRequired();
            builder.Property(p => p.BasiYarasi).HasColumnName("BASI_YARASI");
            // Only Id is marked required. ISLEM_YAPAN, ISLEM_TARIHI and the columns after them
            // take their nullability from the property types.
            builder.Property(p => p.TransactionByUser).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.TransactionDate).HasColumnName("ISLEM_TARIHI");
            builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");
            builder.Property(p => p.Deger).HasColumnName("DEGER");
            // DEGER_ACIKLAMA holds up to 2000 characters, while DEGER has no length or required
            // setting.
            builder.Property(p => p.DegerAciklama).HasColumnName("DEGER_ACIKLAMA").HasMaxLength(2000);
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");

            // With an explicit constraint name, the model's key matches YB_CILT_TANILAMA_PK
            // instead of the default PK_YB_CILT_TANILAMA.
            builder.HasKey(p => p.Id).HasName("YB_CILT_TANILAMA_PK");
            builder.ToTable("YB_CILT_TANILAMA");
        }
    }
}
