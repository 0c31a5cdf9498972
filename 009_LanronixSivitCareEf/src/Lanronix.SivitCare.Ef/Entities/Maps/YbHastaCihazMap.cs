/*
 * Maps the YbHastaCihaz entity onto the YB_HASTA_CIHAZ table, giving each property its column name
 * and using a sequence-backed SIRA_NO column as the key, whose constraint has a fixed name.
 */
namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    using LanroNix.EntityFrameworkCore.Extensions;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;

    internal class YbHastaCihazMap : IEntityTypeConfiguration<YbHastaCihaz>
    {
        public void Configure(EntityTypeBuilder<YbHastaCihaz> builder)
        {
            // OnkayitId and YatakId are marked required. The patient column here is ONKAYIT_ID,
            // whereas other maps put the same property in ONKAYIT_SIRANO.
            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_ID").IsRequired();
            builder.Property(p => p.YatakId).HasColumnName("YATAK_ID").IsRequired();
            builder.Property(p => p.BaglanmaTarihi).HasColumnName("BAGLANMA_TARIHI");
            builder.Property(p => p.AyrilmaTarihi).HasColumnName("AYRILMA_TARIHI");
            builder.Property(p => p.CihazId).HasColumnName("CIHAZ_ID");
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").HasSequence("YB_HASTA_CIHAZ_SEQ").IsRequired();
            builder.Property(p => p.IslemYapan).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.IslemTarihi).HasColumnName("ISLEM_TARIHI");
            builder.Property(p => p.AyiranKullanici).HasColumnName("AYIRAN_KULLANICI");
            builder.Property(p => p.VentilasyonYontemi).HasColumnName("VENTILASYON_YONTEMI");
            builder.HasKey(p => p.Id).HasName("SYS_C00608899");
            builder.ToTable("YB_HASTA_CIHAZ");
        }
    }
}
