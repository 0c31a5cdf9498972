/*
 * Maps the EhuGerekce entity onto the EHU_GEREKCE table for EF Core. Each property gets its
 * upper-case column name, and Id becomes the required, sequence-backed primary key.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    class EhuGerekceMap : IEntityTypeConfiguration<EhuGerekce>
    {
        public void Configure(EntityTypeBuilder<EhuGerekce> builder)
        {
               // Id is stored in SIRA_NO, and IsRequired makes that column non-nullable.
               // HasSequence, from the imported project extensions, links the column by name to
               // the EHU_GEREKCE_ID sequence.
               builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("EHU_GEREKCE_ID");

            builder.Property(p => p.AntibiyotikKullanimAmaci)
                .HasColumnName("ANTIBIYOTIK_KULLANIM_AMACI");

            builder.Property(p => p.HedeflenenEnfeksiyon)
                .HasColumnName("HEDEFLENEN_ENFEKSIYON");

            builder.Property(p => p.IslemTarihi)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(p => p.IslemYapan)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(p => p.KonsulteId)
                .HasColumnName("KONSULTE_SIRANO");

            builder.Property(p => p.OnkayitId)
                .HasColumnName("ONKAYIT_SIRANO");

            builder.Property(p => p.OrderUygulamaNo)
                .HasColumnName("ORDER_UYGULAMA_NO");

            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU");

            builder.Property(p => p.PlanlananTedaviSuresi)
                .HasColumnName("PLANLANAN_TEDAVI_SURESI");

            builder.Property(p => p.ReceteNo)
                .HasColumnName("RECETE_NO");

            // The key constraint gets the fixed name PK_EHU_GEREKCE instead of the name EF would
            // derive, so the generated schema uses exactly this name.
            builder.HasKey(p => p.Id).HasName("PK_EHU_GEREKCE");

            builder.ToTable("EHU_GEREKCE");
        }
    }
}
