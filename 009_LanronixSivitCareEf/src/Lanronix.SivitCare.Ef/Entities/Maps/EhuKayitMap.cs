/*
 * Maps EhuKayit onto EHU_KAYIT, naming each column, marking most of them required and adding
 * indexes on three columns. All the calls build up one model, so the order of the statements here
 * does not change the result.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class EhuKayitMap : IEntityTypeConfiguration<EhuKayit>
    {
        public void Configure(EntityTypeBuilder<EhuKayit> builder)
        {
            builder.ToTable("EHU_KAYIT");

            builder.HasKey(e => e.Id);
            // The key constraint gets no explicit name here, so EF Core's default constraint
            // naming applies.
            builder.Property(e => e.Id).HasColumnName("SIRA_NO").IsRequired();
            builder.HasIndex(e => e.Id);
            builder.HasIndex(e => e.OrderUygulamaAyrintiId);
            builder.HasIndex(e => e.OnKayitId);
            builder.Property(e => e.OrderUygulamaAyrintiId).HasColumnName("ORDER_UYGULAMA_AYRINTI_SIRANO").IsRequired();
            builder.Property(e => e.IlacKodu).HasColumnName("ILAC_KODU").IsRequired();
            builder.Property(e => e.OnKayitId).HasColumnName("ONKAYIT_SIRANO").IsRequired();
            builder.Property(e => e.IslemYapanId).HasColumnName("ISLEM_YAPAN").IsRequired();
            builder.Property(e => e.OturumId).HasColumnName("OTURUM_KODU").IsRequired();
            builder.Property(e => e.IslemTarihi).HasColumnName("ISLEM_TARIHI");
            builder.Property(e => e.KonsulteId).HasColumnName("KONSULTE_SIRANO").IsRequired();
            builder.Property(e => e.OnaySuresi).HasColumnName("ONAY_SURESI");
            builder.Property(e => e.ReceteId).HasColumnName("RECETE_NO").IsRequired();
            // Property(p => p.Id) returns the same property configured above, so this call adds
            // the sequence to it and keeps the column name and required flag set earlier.
            builder.Property(p => p.Id).HasSequence("EHU_KAYIT_SIRANO");
        }
    }
}
