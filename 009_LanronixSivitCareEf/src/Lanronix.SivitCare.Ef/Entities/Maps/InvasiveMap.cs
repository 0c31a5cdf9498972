/*
 * Maps the Invasive entity onto the YB_IZLEM_INVAZIV table through EF Core's fluent configuration.
 * Each property gets an explicit column name and, for a few, a length limit. The key gets a fixed
 * constraint name. The model builder runs Configure once while it builds the model, so nothing
 * here runs per query.
 */
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

internal class InvasiveMap : IEntityTypeConfiguration<Invasive>
{
    public void Configure(EntityTypeBuilder<Invasive> builder)
    {
        // Id is required and is tied to the YB_IZLEM_INVAZIV_SIRANO sequence through the
        // HasSequence extension. Inserts therefore depend on that sequence existing in the
        // database.
        builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("YB_IZLEM_INVAZIV_SIRANO");
        // The single-character limit is model metadata only; EF does not truncate longer values.
        builder.Property(p => p.YatPol).HasColumnName("YAT_POL").HasMaxLength(1);
        builder.Property(p => p.YbIzlemId).HasColumnName("YB_IZLEM_SIRANO");
        builder.Property(p => p.ProtokolNo).HasColumnName("PROTOKOL_NO");
        builder.Property(p => p.Girisim).HasColumnName("GIRISIM");
        builder.Property(p => p.TupNo).HasColumnName("TUP_NO");
        builder.Property(p => p.TakilanTarih).HasColumnName("TAKILAN_TARIH");
        builder.Property(p => p.TransactionDate).HasColumnName("ISLEM_TARIHI");
        builder.Property(p => p.TransactionByUser).HasColumnName("ISLEM_YAPAN");
        builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
        builder.Property(p => p.Deleted).HasColumnName("SILINDI");
        builder.Property(p => p.DeleteDate).HasColumnName("SILINME_TARIHI");
        builder.Property(p => p.CikarilmaTarihi).HasColumnName("CIKARILMA_TARIHI");
        // The 2000-character limit is the only length bound on a free-text column in this map.
        builder.Property(p => p.CikarilmaNedeni).HasColumnName("CIKARILMA_NEDENI").HasMaxLength(2000);
        builder.Property(p => p.Cikaran).HasColumnName("CIKARAN");
        builder.Property(p => p.Grup).HasColumnName("GRUP");
        builder.Property(p => p.TakilmaYeri).HasColumnName("TAKILMA_YERI");
        builder.Property(p => p.TupSeviyesi).HasColumnName("TUP_SEVIYESI");
        builder.Property(p => p.PlanlananDegisimTarihi).HasColumnName("PLANLANAN_DEGISIM_TARIHI");
        builder.Property(p => p.IslemYapanAciklama).HasColumnName("ISLEM_YAPAN_ACIKLAMA");

        // Naming the key constraint keeps the model's key matching the constraint that already
        // exists in the database.
        builder.HasKey(p => p.Id).HasName("SYS_C0018398");

        builder.ToTable("YB_IZLEM_INVAZIV");
    }
}
