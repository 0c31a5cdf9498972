/*
 * Sets how EF Core stores Score rows in the SKORLAMA table, binding each property to a named
 * column. Most properties carry IsRequired, so their columns cannot be null. InData, OutData and
 * the deletion and sepsis fields are left to convention. The key uses the SKORLAMA_SIRANO
 * sequence, and its constraint name is set to the literal SYS_C0049218 rather than a PK_ name like
 * the other maps use.
 */
using System;

using LanroNix.EntityFrameworkCore.Extensions;

using Lanronix.SivitCare.Ef.Entities.Enums;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    class ScoreMap: IEntityTypeConfiguration<Score>
    {

        public void Configure(EntityTypeBuilder<Score> builder)
        {
            //Alanlar...
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("SKORLAMA_SIRANO");
            // YatPol is both required and capped at one character, so a null value breaks the NOT
            // NULL rule and a two-character string exceeds the column size.
            builder.Property(p => p.YatPol)
                .HasColumnName("YAT_POL")
                .HasMaxLength(1)
                .IsRequired();
            builder.Property(p => p.ProtokolNo)
                .HasColumnName("PROTOKOL_NO")
                .IsRequired();
            builder.Property(p => p.OnkayitId)
                .HasColumnName("ONKAYIT_SIRANO")
                .IsRequired();
            builder.Property(p => p.Tur)
                .HasColumnName("TUR")
                .IsRequired();
            builder.Property(p => p.Skor)
                .HasColumnName("SKOR")
                .IsRequired();
            // InData and OutData have no length limit and no IsRequired call, so their column type
            // and nullability come from provider and CLR-type conventions.
            builder.Property(p => p.InData)
                .HasColumnName("IN_DATA");
            builder.Property(p => p.OutData)
                .HasColumnName("OUT_DATA");
            builder.Property(p => p.TransactionDate)
                .HasColumnName("ISLEM_TARIHI")
                .IsRequired();
            builder.Property(p => p.TransactionByUser)
                .HasColumnName("ISLEM_YAPAN")
                .IsRequired();
            builder.Property(p => p.OturumKodu)
                .HasColumnName("OTURUM_KODU")
                .IsRequired();
            // Deleted and DeleteDate are only mapped here; nothing in this configuration filters
            // out rows marked as deleted when querying.
            builder.Property(p => p.Deleted)
                .HasColumnName("SILINDI");
            builder.Property(p => p.DeleteDate)
                .HasColumnName("SILINME_TARIHI");
            builder.Property(p => p.SepsisStatus)
                .HasColumnName("SEPSIS_DURUMU");
            builder.Property(p => p.SepticShock)
                .HasColumnName("SEPTIK_SOK");

            //Key ve Index
            builder.HasKey(p => p.Id)
                .HasName("SYS_C0049218");

            //Tablo adı
            builder.ToTable("SKORLAMA");
        }
    }
}
