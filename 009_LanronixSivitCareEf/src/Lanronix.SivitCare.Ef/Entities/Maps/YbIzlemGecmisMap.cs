namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    using LanroNix.EntityFrameworkCore.Extensions;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    internal class YbIzlemGecmisMap : IEntityTypeConfiguration<YbIzlemGecmis>
    {
        public void Configure(EntityTypeBuilder<YbIzlemGecmis> builder)
        {
            builder.Property(p => p.Id).HasColumnName("ID").HasSequence("YB_IZLEM_GECMIS_ID").IsRequired();
            builder.Property(p => p.Zaman).HasColumnName("ZAMAN");
            builder.Property(p => p.IzlemTanimId).HasColumnName("IZLEM_TANIM_ID");
            builder.Property(p => p.Deger).HasColumnName("DEGER").HasMaxLength(20);
            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO").IsRequired();
            builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
            builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO").IsRequired();
            builder.Property(p => p.CihazId).HasColumnName("CIHAZ_ID");
            builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
            builder.Property(p => p.LabResultFlag).HasColumnName("FLAG");
            builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(4000);
            builder.Property(p => p.AtcId).HasColumnName("ATC_SIRANO");
            builder.HasKey(p => p.Id).HasName("PK_YB_IZLEM_GECMIS");
            builder.ToTable("YB_IZLEM_GECMIS");
        }
    }
}
