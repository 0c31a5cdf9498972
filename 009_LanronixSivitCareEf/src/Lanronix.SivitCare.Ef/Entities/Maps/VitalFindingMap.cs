/*
 * Maps VitalFinding to HASTA_HAYATI_BULGU with a required SIRA_NO key tied to the
 * HASTA_HAYATI_BULGU_SIRANO sequence. It also sets four further required columns, ending with
 * ONKAYIT_SIRANO, and a set of optional columns such as AGIRLIK and NABIZ. One index and the
 * partial hook follow.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal partial class VitalFindingMap : IEntityTypeConfiguration<VitalFinding>
    {
        public void Configure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<VitalFinding> builder)
        {
            builder.Property(p => p.Id).HasColumnName(@"SIRA_NO").IsRequired().HasSequence<int>("HASTA_HAYATI_BULGU_SIRANO");
            builder.Property(p => p.IslemTarihi).HasColumnName(@"ISLEM_TARIHI").IsRequired();
            builder.Property(p => p.IslemYapan).HasColumnName(@"ISLEM_YAPAN").IsRequired();
            builder.Property(p => p.OturumKodu).HasColumnName(@"OTURUM_KODU").IsRequired();
            builder.Property(p => p.OnkayitId).HasColumnName(@"ONKAYIT_SIRANO").IsRequired();
            // The columns from AGIRLIK through BAS_CEVRESI carry no IsRequired call. Their
            // nullability therefore follows the property types declared on the entity.
            builder.Property(p => p.Agirlik).HasColumnName(@"AGIRLIK");
            builder.Property(p => p.Nabiz).HasColumnName(@"NABIZ");
            builder.Property(p => p.SistolikKanBasinci).HasColumnName(@"SISTOLIK_KAN_BASINCI");
            builder.Property(p => p.DiastolikKanBasinci).HasColumnName(@"DIASTOLIK_KAN_BASINCI");
            builder.Property(p => p.Boy).HasColumnName(@"BOY");
            builder.Property(p => p.VucutIsisi).HasColumnName(@"VUCUT_ISISI");
            builder.Property(p => p.Goster).HasColumnName(@"GOSTER");
            builder.Property(p => p.BasCevresi).HasColumnName(@"BAS_CEVRESI");
            builder.HasKey(p => p.Id).HasName(@"PK_HASTA_HAYATI_BULGU");
            // Indexes ONKAYIT_SIRANO, so lookups of all rows for one OnkayitId value can use the
            // index instead of scanning the table.
            builder.HasIndex(p => p.OnkayitId).HasDatabaseName(@"HASTA_HAYATI_BULGU_ONK");
            builder.ToTable(@"HASTA_HAYATI_BULGU");

            OnConfigurePartial(builder);
        }

        partial void OnConfigurePartial(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<VitalFinding> builder);
    }
}
