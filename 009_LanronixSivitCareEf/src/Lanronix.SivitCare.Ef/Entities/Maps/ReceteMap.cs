/*
 * Maps the Recete entity to the RECETE table for EF Core. Each property gets an explicit column
 * name, and Id becomes the primary key under the PK_SIRA_NO constraint, with the RECETE_SIRANO
 * sequence.
 */
using System;

using LanroNix.EntityFrameworkCore.Extensions;

using Lanronix.SivitCare.Ef.Entities.Enums;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    public class ReceteMap: IEntityTypeConfiguration<Recete>
    {
        public void Configure(EntityTypeBuilder<Recete> builder)
        {
            //Alanlar
            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("RECETE_SIRANO");
            // OnkayitId, KimlikId and Turu have no IsRequired call, so EF Core decides whether
            // each column can be null from the CLR type of its property.
            builder.Property(p => p.OnkayitId)
                .HasColumnName("KAYIT_SIRANO");
            builder.Property(p => p.KimlikId)
                .HasColumnName("KIMLIK_NO");
            builder.Property(p => p.Turu)
                .HasColumnName("TURU");

            //Key ve Index...
            builder.HasKey(p => p.Id)
                .HasName("PK_SIRA_NO");

            //Tablo adı
            builder.ToTable("RECETE");
        }
    }
}
