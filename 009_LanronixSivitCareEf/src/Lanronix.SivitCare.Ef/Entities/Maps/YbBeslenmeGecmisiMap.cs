/*
 * Maps YbBeslenmeGecmisi onto YB_BESLENME_GECMISI, with required SIRA_NO, KODU and ONKAYIT_SIRANO
 * columns plus optional ISLEM_TARIHI and ISLEM_YAPAN columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using System.Reflection.Metadata;
using Lanronix.SivitCare.Ef;
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class YbBeslenmeGecmisiMap : IEntityTypeConfiguration<YbBeslenmeGecmisi>
    {
        public void Configure(EntityTypeBuilder<YbBeslenmeGecmisi> builder)
        {
            // The sequence name is passed verbatim and must match the database object exactly.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("YB_BESLENME_GECMISI_SEQ");
            builder.Property(p => p.Kodu).HasColumnName("KODU").IsRequired();
            builder.Property(p => p.OnkayitId).HasColumnName("ONKAYIT_SIRANO").IsRequired();
            // The column names are set explicitly here, so renaming TransactionDate or
            // TransactionByUser leaves ISLEM_TARIHI and ISLEM_YAPAN unchanged; these two columns
            // have no IsRequired, so nullability follows the property types.
            builder.Property(p => p.TransactionDate).HasColumnName("ISLEM_TARIHI");
            builder.Property(p => p.TransactionByUser).HasColumnName("ISLEM_YAPAN");

            builder.HasKey(p => p.Id).HasName("SYS_C00610638");
            builder.ToTable("YB_BESLENME_GECMISI");
        }
    }
}
