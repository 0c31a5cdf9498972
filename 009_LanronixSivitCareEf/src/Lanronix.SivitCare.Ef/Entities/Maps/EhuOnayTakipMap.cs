/*
 * Maps EhuOnayTakip onto table EHU_ONAY_TAKIP, giving each property an explicit upper-case column
 * name. It also adds indexes on four properties and gives the key a sequence name through the
 * HasSequence extension from the imported LanroNix namespace. All of this is recorded during the
 * single Configure call that EF Core makes while it builds the model.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

public class EhuOnayTakipMap : IEntityTypeConfiguration<EhuOnayTakip>
{
    public void Configure(EntityTypeBuilder<EhuOnayTakip> builder)
    {
        builder.ToTable("EHU_ONAY_TAKIP");

        builder.HasKey(e => e.Id);

        // Id is configured again at the end of the method. EF Core hands back the same property
        // builder both times, so the column name, IsRequired and the sequence setting all end up
        // on one property.
        builder.Property(e => e.Id)
            .HasColumnName("SIRA_NO")
            .IsRequired();

        // indexler
        builder.HasIndex(e => e.Id);
        // These indexes get no HasDatabaseName, so EF Core names them by its own convention from
        // the table and column names.
        builder.HasIndex(e => e.OrderUygulamaAyrintiId);
        builder.HasIndex(e => e.IlacKodu);
        builder.HasIndex(e => e.OnkayitId);

        builder.Property(e => e.KayitTarihi)
            .HasColumnName("KAYIT_TARIHI");

        builder.Property(e => e.KonsulteId)
            .HasColumnName("KONSULTE_SIRANO");

        builder.Property(e => e.OrderUygulamaAyrintiId)
            .HasColumnName("ORDER_UYGULAMA_AYRINTI_SIRANO");

        builder.Property(e => e.IlacKodu)
            .HasColumnName("ILAC_KODU");

        builder.Property(e => e.KacSaatSonraOnayGerekli)
            .HasColumnName("KAC_SAAT_SONRA_ONAY_GEREKLI");

        builder.Property(e => e.OnkayitId)
            .HasColumnName("ONKAYIT_SIRANO");

        builder.Property(e => e.IslemYapan)
            .HasColumnName("ISLEM_YAPAN");

        builder.Property(e => e.ReceteAyrintiId)
            .HasColumnName("RECETE_AYRINTI_NO");

        builder.Property(e => e.Durduran)
            .HasColumnName("DURDURAN");

        builder.Property(e => e.DurdurmaTarihi)
            .HasColumnName("DURDURMA_TARIHI");

        builder.Property(e => e.Reddeden)
            .HasColumnName("REDDEDEN");

        builder.Property(e => e.RedTarihi)
            .HasColumnName("RED_TARIHI");

        // auto gen key solve
        builder.Property(e => e.Id)
            .HasSequence("EHU_ONAY_TAKIP_SIRANO");
    }
}
