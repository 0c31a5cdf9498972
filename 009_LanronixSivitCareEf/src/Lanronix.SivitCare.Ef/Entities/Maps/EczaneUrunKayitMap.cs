/*
 * Maps EczaneUrunKayit onto ECZ_URUN_KAYIT and configures only its key: column SIRA_NO with values
 * tied to the ECZ_URUN_NO sequence. All other properties are left to EF Core conventions.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    /// <summary>
    /// Eczane ürün kayıt tablosu mapping
    /// </summary>
    public class EczaneUrunKayitMap : IEntityTypeConfiguration<EczaneUrunKayit>
    {
        public void Configure(EntityTypeBuilder<EczaneUrunKayit> builder)
        {
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("ECZ_URUN_NO");

            // The key constraint name is kept exactly as written.
            builder.HasKey(p => p.Id)
                .HasName("SYS_C00489497");

            builder.ToTable("ECZ_URUN_KAYIT");
        }
    }
}
