/*
 * Maps YbIzlemGecmis rows to YB_IZLEM_GECMIS. It sets column names, length limits on the text
 * columns and a sequence-backed ID key, and links IzlemTanimId to the YbIzlemTanim definition
 * configured in YbIzlemTanimMap.
 */
namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    using LanroNix.EntityFrameworkCore.Extensions;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    internal class YbIzlemGecmisMap : IEntityTypeConfiguration<YbIzlemGecmis>
    {
        public void Configure(EntityTypeBuilder<YbIzlemGecmis> builder)
        {
            // The key column here is ID, fed from the YB_IZLEM_GECMIS_ID sequence, rather than the
            // SIRA_NO name that several other maps use.
            builder.Property(p => p.Id).HasColumnName("ID").HasSequence("YB_IZLEM_GECMIS_ID").IsRequired();
            builder.Property(p => p.Zaman).HasColumnName("ZAMAN");
            builder.Property(p => p.IzlemTanimId).HasColumnName("IZLEM_TANIM_ID");
            builder.Property(p => p.Deger).HasColumnName("DEGER").HasMaxLength(20);
            // OnkayitId maps to ONKAYIT_SIRANO here and is marked required, as is ProtokolNo, so
            // both must be set before saving.
            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO").IsRequired();
            builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO").IsRequired();
            builder.Property(p => p.CihazId).HasColumnName("CIHAZ_ID");
            builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
            // The property name differs from its column: LINQ queries use LabResultFlag, while the
            // SQL they produce reads FLAG.
            builder.Property(p => p.LabResultFlag).HasColumnName("FLAG");
            builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(4000);
            builder.Property(p => p.AtcId).HasColumnName("ATC_SIRANO");
            builder.Property(p => p.Durum).HasColumnName("DURUM");
            builder.Property(p => p.Etiket).HasColumnName("ETIKET").HasMaxLength(50);
            builder.Property(p => p.TinMalzemeId).HasColumnName("TIN_MALZEME_ID");
            builder.Property(p => p.DisKurumDeger).HasColumnName("DIS_KURUM_DEGER").HasMaxLength(100);
            builder.Property(p => p.PlanlananId).HasColumnName("PLANLANAN_ID");
            builder.Property(p => p.SaglikKurulusKod).HasColumnName("SAGLIK_KURULUS_KOD");
            builder.Property(p => p.OrderGroupNo).HasColumnName("ORDER_GROUP_NO");
            builder.Property(p => p.SonucTipi).HasColumnName("SONUC_TIPI");
            builder.Property(p => p.Lis).HasColumnName("LIS");
            builder.Property(p => p.Nr).HasColumnName("NR");
            builder.Property(p => p.TestNo).HasColumnName("TEST_NO").HasMaxLength(50);
            builder.Property(p => p.LowLevel).HasColumnName("LOW_LEVEL").HasMaxLength(20);
            builder.Property(p => p.HighLevel).HasColumnName("HIGH_LEVEL").HasMaxLength(20);
            // IzlemTanim is a reference navigation with no matching collection on YbIzlemTanim. It
            // joins IzlemTanimId to YbIzlemTanim.Id (column ID), and whether a row may lack it
            // depends on whether IzlemTanimId is nullable.
            builder.HasOne(p => p.IzlemTanim).WithMany().HasForeignKey(p => p.IzlemTanimId);
            // The primary-key constraint gets the fixed name PK_YB_IZLEM_GECMIS instead of a name
            // generated by convention.
            builder.HasKey(p => p.Id).HasName("PK_YB_IZLEM_GECMIS");
            builder.ToTable("YB_IZLEM_GECMIS");
        }
    }
}
