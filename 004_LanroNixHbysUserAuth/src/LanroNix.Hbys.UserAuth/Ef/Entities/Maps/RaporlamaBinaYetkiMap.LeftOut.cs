/*
 * Configures RaporlamaBinaYetki only by its table name, RAPORLAMA_BINA_YETKI; its BinaNo and
 * KullaniciKodu columns keep their conventional names.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps;

internal class RaporlamaBinaYetkiMap : IEntityTypeConfiguration<RaporlamaBinaYetki>
{
    public void Configure(EntityTypeBuilder<RaporlamaBinaYetki> builder)
    {
        builder.ToTable("RAPORLAMA_BINA_YETKI");
    }
}
