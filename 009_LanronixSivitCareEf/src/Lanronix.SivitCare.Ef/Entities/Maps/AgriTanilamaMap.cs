/*
 * Maps AgriTanilama onto the AGRI_TANILAMA table for EF Core and gives every property an explicit
 * upper-case column name. Configure runs once this configuration is applied to the model. Its
 * fluent calls only record metadata, so their order inside the method does not matter.
 */
#nullable disable

using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Lanronix.SivitCare.Ef.Entities.Enums.Pain;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class AgriTanilamaMap : IEntityTypeConfiguration<AgriTanilama>
    {
        public void Configure(EntityTypeBuilder<AgriTanilama> builder)
        {
            // SIRA_NO is marked required and linked, through the LanroNix extension, to the
            // AGRI_TANILAMA_ID sequence; the same property becomes the primary key further down.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired()
                .HasSequence("AGRI_TANILAMA_ID");

            builder.Property(p => p.KayitTarihi).HasColumnName("KAYIT_TARIHI");
            // OnkayitId is the only property other than the key that is forced non-null here.
            // Because nullable reference checks are disabled, the other reference-type properties
            // map to optional columns.
            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO").IsRequired();
            builder.Property(p => p.AgrininYeri).HasColumnName("AGRININ_YERI").HasMaxLength(250);
            builder.Property(p => p.AgrininOzelligi).HasColumnName("AGRININ_OZELLIGI");
            builder.Property(p => p.AgriyiEtkileyen).HasColumnName("AGRIYI_ETKILEYEN").HasMaxLength(250);
            builder.Property(p => p.SkalaTuru).HasColumnName("SKALA_TURU");
            builder.Property(p => p.Skor).HasColumnName("SKOR");
            builder.Property(p => p.TransactionByUser).HasColumnName("ISLEM_YAPAN");
            builder.Property(p => p.OturumKodu).HasColumnName("OTURUM_KODU");
            builder.Property(p => p.AgrininSikligi).HasColumnName("AGRININ_SIKLIGI");
            builder.Property(p => p.TransactionDate).HasColumnName("ISLEM_TARIHI");
            builder.Property(p => p.YapilanUygulamalar).HasColumnName("YAPILAN_UYGULAMALAR");
            builder.Property(p => p.Aciklama).HasColumnName("ACIKLAMA").HasMaxLength(250);

            // The key constraint is given the explicit name PK_AGRI_TANILAMA instead of EF Core's
            // generated one.
            builder.HasKey(p => p.Id).HasName("PK_AGRI_TANILAMA");

            builder.ToTable("AGRI_TANILAMA");
        }
    }
}
