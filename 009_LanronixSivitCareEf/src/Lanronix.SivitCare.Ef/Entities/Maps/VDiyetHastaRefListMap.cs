/*
 * Maps VDiyetHastaRefList onto VDYT_HASTA_REF_LIST using only column names and string length
 * limits. No column is marked required, and no key or index is declared before the partial hook
 * runs.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

#nullable disable

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    internal partial class VDiyetHastaRefListMap : IEntityTypeConfiguration<VDiyetHastaRefList>
    {
        public void Configure(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<VDiyetHastaRefList> builder)
        {
            builder.Property(p => p.Tur).HasColumnName(@"TUR");
            builder.Property(p => p.RefId).HasColumnName(@"REF_ID");
            // The property Id reads ONKAYIT_SIRANO rather than a column named ID. With no HasKey
            // call here, EF Core's convention takes this Id property as the key unless the hook
            // changes it. Rows sharing an ONKAYIT_SIRANO value would then count as the same
            // entity.
            builder.Property(p => p.Id).HasColumnName(@"ONKAYIT_SIRANO");
            builder.Property(p => p.HastaRefakat).HasColumnName(@"HASTA_REFAKAT").HasMaxLength(1);
            builder.Property(p => p.Prtno).HasColumnName(@"PRTNO");
            builder.Property(p => p.YProtokolNo).HasColumnName(@"YPROTOKOL_NO");
            builder.Property(p => p.Odano).HasColumnName(@"ODANO").HasMaxLength(6);
            builder.Property(p => p.YatakNo).HasColumnName(@"YATAK_NO").HasMaxLength(6);
            // These length limits become part of the model EF Core uses for parameters and schema;
            // HASTAADISOYADI allows 161 characters and BINA 4000.
            builder.Property(p => p.HastaAdiSoyadi).HasColumnName(@"HASTAADISOYADI").HasMaxLength(161);
            builder.Property(p => p.BabaAdi).HasColumnName(@"BABA_ADI").HasMaxLength(100);
            builder.Property(p => p.DogumTarihi).HasColumnName(@"DOGUM_TARIHI");
            builder.Property(p => p.KayitTarihi).HasColumnName(@"KAYIT_TARIHI");
            builder.Property(p => p.CikisTarihi).HasColumnName(@"CIKIS_TARIHI");
            builder.Property(p => p.YattigiServis).HasColumnName(@"YATTIGI_SERVIS");
            builder.Property(p => p.PolSerAlt).HasColumnName(@"POL_SER_ALT");
            builder.Property(p => p.Bina).HasColumnName(@"BINA").HasMaxLength(4000);
            builder.Property(p => p.SabitKurumId).HasColumnName(@"SABIT_KURUM_ID");
            builder.ToTable(@"VDYT_HASTA_REF_LIST");

            OnConfigurePartial(builder);
        }

        partial void OnConfigurePartial(Microsoft.EntityFrameworkCore.Metadata.Builders.EntityTypeBuilder<VDiyetHastaRefList> builder);
    }
}
