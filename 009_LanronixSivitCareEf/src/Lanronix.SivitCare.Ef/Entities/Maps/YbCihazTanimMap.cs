/*
 * Maps YbCihazTanim onto YB_CIHAZ_TANIM. Only ID, CIHAZ_TURU and AKTIF are required; every other
 * column's nullability follows its property type, and each text column carries a limit between 20
 * and 100 characters.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using System.Reflection.Metadata;
using Lanronix.SivitCare.Ef;
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities.Enums;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal class YbCihazTanimMap : IEntityTypeConfiguration<YbCihazTanim>
    {
        public void Configure(EntityTypeBuilder<YbCihazTanim> builder)
        {
            builder.Property(p => p.Id).HasColumnName("ID").IsRequired().HasSequence("YB_CIHAZ_TANIM_ID");
            builder.Property(p => p.MarkaAdi).HasColumnName("MARKA_ADI").HasMaxLength(50);
            builder.Property(p => p.ModelAdi).HasColumnName("MODEL_ADI").HasMaxLength(50);
            builder.Property(p => p.CihazTuru).HasColumnName("CIHAZ_TURU").IsRequired();
            builder.Property(p => p.Aktif).HasColumnName("AKTIF").IsRequired();
            // LANRONIX_CIHAZ_ID has no length setting or IsRequired, like SABIT_KURUM_ID and
            // ZIL_UC below.
            builder.Property(p => p.LanronixCihazId).HasColumnName("LANRONIX_CIHAZ_ID");
            builder.Property(p => p.PcAdi).HasColumnName("PC_ADI").HasMaxLength(50);
            // TCP_CL_IP and BAGLANTI_TURU allow at most 20 characters, while the two PORT columns
            // carry no length setting.
            builder.Property(p => p.TcpClIp).HasColumnName("TCP_CL_IP").HasMaxLength(20);
            builder.Property(p => p.TcpClPort).HasColumnName("TCP_CL_PORT");
            builder.Property(p => p.TcpServPort).HasColumnName("TCP_SERV_PORT");
            builder.Property(p => p.BaglantiTuru).HasColumnName("BAGLANTI_TURU").HasMaxLength(20);
            // SERI_NO and CIHAZ_ADI allow 100 characters, twice the 50 allowed for MARKA_ADI,
            // MODEL_ADI and PC_ADI.
            builder.Property(p => p.SeriNo).HasColumnName("SERI_NO").HasMaxLength(100);
            builder.Property(p => p.SabitKurumId).HasColumnName("SABIT_KURUM_ID");
            builder.Property(p => p.CihazAdi).HasColumnName("CIHAZ_ADI").HasMaxLength(100);
            builder.Property(p => p.ZilUc).HasColumnName("ZIL_UC");

            // Unlike the SYS_C names used by the other maps, this constraint is named
            // PK_YB_CIHAZ_TANIM, which is also the name EF Core would generate for this table by
            // default.
            builder.HasKey(p => p.Id).HasName("PK_YB_CIHAZ_TANIM");
            builder.ToTable("YB_CIHAZ_TANIM");
        }
    }
}
