/*
 * Sets only the table name, KULLANICILAR_UYELIK, for KullaniciUyelik; every other mapping detail
 * is left unconfigured here.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace LanroNix.Hbys.UserAuth.Ef.Entities.Maps
{
    internal class KullaniciUyelikMap : IEntityTypeConfiguration<KullaniciUyelik>
    {
        public void Configure(EntityTypeBuilder<KullaniciUyelik> builder)
        {
            builder.ToTable("KULLANICILAR_UYELIK");
        }
    }
}
