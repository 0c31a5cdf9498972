/*
 * EF Core context with ten DbSets, one per entity. OnModelCreating applies each entity's map class
 * from an explicit list, then declares the int sequences those maps name for their keys. The
 * constructor sets the base flag DisableApplyConfigurationsFromAssembly, so a new entity needs
 * both a DbSet and an ApplyConfiguration line.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.Hbys.UserAuth.Ef.Entities;
using Microsoft.EntityFrameworkCore;
using Maps = LanroNix.Hbys.UserAuth.Ef.Entities.Maps;

namespace LanroNix.Hbys.UserAuth.Ef
{
    internal class UserAuthContext : RaldezaDbContext
    {
        public UserAuthContext(DbContextOptions<UserAuthContext> options) : base(options)
        {
            // Set here so the flag is already in place when EF Core first builds the model through
            // OnModelCreating.
            DisableApplyConfigurationsFromAssembly = true;
        }

        /// <summary>
        /// The sets are virtual, so a derived class or a test double can override them.
        /// </summary>
        public virtual DbSet<Kullanici> Kullanicilar { get; set; }

        public virtual DbSet<KullaniciUyelik> KullaniciUyelikler { get; set; }

        public virtual DbSet<KullaniciYetkiTanim> KullaniciYetkiTanimlari { get; set; }

        public virtual DbSet<RaporlamaBinaYetki> RaporlamaBinaYetkileri { get; set; }

        public virtual DbSet<Servis> Servisler { get; set; }

        public virtual DbSet<ServisAlt> ServisAltlar { get; set; }

        public virtual DbSet<ServisYetki> ServisYetkileri { get; set; }

        public virtual DbSet<WebSayfaYetki> WebSayfaYetkileri { get; set; }

        public virtual DbSet<WebSayfaAcl> WebSayfaAcls { get; set; }

        public virtual DbSet<WebSayfaAclDetay> WebSayfaAclDetaylari { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.ApplyConfiguration(new Maps.KullaniciMap());
            modelBuilder.ApplyConfiguration(new Maps.KullaniciUyelikMap());
            modelBuilder.ApplyConfiguration(new Maps.KullaniciYetkiTanimMap());
            modelBuilder.ApplyConfiguration(new Maps.RaporlamaBinaYetkiMap());
            modelBuilder.ApplyConfiguration(new Maps.ServisMap());
            modelBuilder.ApplyConfiguration(new Maps.ServisAltMap());
            modelBuilder.ApplyConfiguration(new Maps.ServisYetkiMap());
            modelBuilder.ApplyConfiguration(new Maps.WebSayfaYetkiMap());
            modelBuilder.ApplyConfiguration(new Maps.WebSayfaAclMap());
            modelBuilder.ApplyConfiguration(new Maps.WebSayfaAclDetayMap());

            // Each sequence starts at 1 and steps by 1, so the first three keys drawn are 1, 2 and
            // 3. The names must match those used in the maps, such as SERVIS_SIRANO in ServisMap.
            modelBuilder.HasSequence<int>("KULLANICILAR_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("SERVIS_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("SERVISALT_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("SERVIS_YETKI_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("WEB_SAYFALAR_YETKI_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("WEB_SAYFALAR_ACL_SIRANO").StartsAt(1).IncrementsBy(1);
            modelBuilder.HasSequence<int>("PK_WEB_SAYFALAR_ACL_DETAY").StartsAt(1).IncrementsBy(1);

            // The base model setup runs last, so any configuration it makes for the same elements
            // applies over the maps above.
            base.OnModelCreating(modelBuilder);
        }
    }
}
