/*
 * Maps IcPainScale to the YB_AGRI_TAKIBI table, with the key kept in SIRA_NO and its constraint
 * named PK_YB_AGRI_TAKIBI. Only the key is marked required. Nullability of the other columns
 * follows their CLR types, with YatPol capped at one character and AgriDurumuDiger at 100.
 */
using LanroNix.EntityFrameworkCore.Extensions;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Lanronix.SivitCare.Ef.Entities.Maps;

    internal class IcPainScaleMap : IEntityTypeConfiguration<IcPainScale>
    {
        public void Configure(EntityTypeBuilder<IcPainScale> builder)
        {

            builder.Property(p => p.Id)
                .HasColumnName("SIRA_NO")
                .IsRequired()
                .HasSequence("YB_AGRI_TAKIBI_SIRANO");

            builder.Property(e => e.YatPol)
                .HasMaxLength(1)
                .HasColumnName("YAT_POL");
            
            builder.Property(e => e.ProtokolNo)
                .HasColumnName("PROTOKOL_NO");

            builder.Property(e => e.AgriSkalasi)
                .HasColumnName("AGRI_SKALASI");

            builder.Property(e => e.AgriDurumu)
                .HasColumnName("AGRI_DURUMU");

            // Besides YAT_POL, AgriDurumuDiger is the one column here with a length cap, set to
            // 100 characters.
            builder.Property(e => e.AgriDurumuDiger)
                .HasMaxLength(100)
                .HasColumnName("AGRI_DURUMU_DIGER");

            builder.Property(e => e.PupilSkalasi)
                .HasColumnName("PUPIL_SKALASI");

            builder.Property(e => e.TransactionByUser)
                .HasColumnName("ISLEM_YAPAN");

            builder.Property(e => e.TransactionDate)
                .HasColumnName("ISLEM_TARIHI");

            builder.Property(e => e.Deleted)
                .HasColumnName("SILINDI");

            builder.Property(e => e.DeleteDate)
                .HasColumnName("SILINME_TARIHI");


            // HasName sets the primary key constraint name, which EF Core uses when it creates or
            // alters the schema, for instance through migrations.
            builder.HasKey(p => p.Id)
                .HasName("PK_YB_AGRI_TAKIBI");

           

            builder.ToTable("YB_AGRI_TAKIBI");
        }
    }
