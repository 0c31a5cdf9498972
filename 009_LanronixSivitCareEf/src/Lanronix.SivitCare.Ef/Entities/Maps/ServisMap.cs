/*
 * Maps Servis to the SERVIS table. Ad is stored in the BOLUMU column and KonsulteYapilsin is held
 * to one character. Id is the key, named PK_SERVIS, with the SERVIS_SIRANO sequence.
 */
using System;

using LanroNix.EntityFrameworkCore.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;


namespace Lanronix.SivitCare.Ef.Entities.Maps
{
    class ServisMap: IEntityTypeConfiguration<Servis>
    {

        public void Configure(EntityTypeBuilder<Servis> builder)
        {
            //Alanlar...
            builder.Property(p => p.Id)
                .HasColumnName("SIRANO")
                .IsRequired()
                .HasSequence("SERVIS_SIRANO");
            // Unlike the other maps, the key column above is SIRANO without an underscore, and Ad
            // goes to a column whose name differs from the property.
            builder.Property(p => p.Ad)
                .HasColumnName("BOLUMU");
            builder.Property(p => p.KonsulteYapilsin)
                .HasColumnName("KONSULTE_YAPILSIN")
                .HasMaxLength(1);
            builder.Property(p => p.Goster)
                .HasColumnName("GOSTER");
            builder.Property(p => p.EhuOnayiVerebilir)
                .HasColumnName("EHU_ONAYI_VEREBILIR");

            //Key ve Index
            builder.HasKey(p => p.Id)
                .HasName("PK_SERVIS");

            //Tablo adı
            builder.ToTable("SERVIS");
        }
    }
}
