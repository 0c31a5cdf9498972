/*
 * Maps TpnOrderAyrinti rows onto the TPN_ORDER_AYRINTI table for EF Core, setting column names,
 * required columns, the primary key on SIRA_NO and three named indexes. EF Core picks this class
 * up through IEntityTypeConfiguration while it builds the model.
 */
using LanroNix.Inpatient.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using LanroNix.EntityFrameworkCore.Extensions;

namespace LanroNix.Inpatient.Ef.Entities.Maps
{
    internal class TpnOrderAyrintiMap : IEntityTypeConfiguration<TpnOrderAyrinti>
    {
        public void Configure(EntityTypeBuilder<TpnOrderAyrinti> builder)
        {
            builder.Property(p => p.IlacKodu).HasColumnName("ILAC_KODU");
            builder.Property(p => p.Miktar).HasColumnName("MIKTAR");
            builder.Property(p => p.ReceteAyrintiNo).HasColumnName("RECETE_AYRINTI_NO").IsRequired();
            builder.Property(p => p.ReceteNo).HasColumnName("RECETE_NO").IsRequired();
            // Id takes its values through the HasSequence extension with the name
            // TPN_ORDER_AYRINTI_ID, so that name has to match the sequence in the database.
            builder.Property(p => p.Id).HasColumnName("SIRA_NO").IsRequired().HasSequence("TPN_ORDER_AYRINTI_ID");
            builder.Property(p => p.Tur).HasColumnName("TUR");
            builder.HasKey(p => p.Id).HasName("PK_TPNORDERAYRINTI");
            builder.HasIndex(p => p.ReceteNo).HasName("IDXTPN_ORDER_AYRINTI1");
            builder.HasIndex(p => p.ReceteAyrintiNo).HasName("IDXTPN_ORDER_AYRINTI2");
            builder.HasIndex(p => new {p.ReceteNo, p.IlacKodu}).HasName("IDXTPN_ORDER_AYRINTI3");
            builder.ToTable("TPN_ORDER_AYRINTI");
        }
    }
}
