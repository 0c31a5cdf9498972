using LanroNix.AspNetCore.Hbys.Ef.Entities;
using LanroNix.AspNetCore.Hbys.Ef.Entities.Maps;

namespace LanroNix.AspNetCore.Hbys.Ef;

/// <summary>
/// Uygulama tarafındaki DbContext, schema ayırımı zorunluluğundan dolayı paket tarafından kullanılan Entity'er uygulama Context'i üzerinden eklendi.
/// Interceptor'larda çakışma olduğu için yeniden bir Uygulama Context'i tanımı yapıldı.
/// </summary>
internal class HbysContext : RaldezaDbContext
{
    public HbysContext(DbContextOptions<HbysContext> options) : base(options)
    {
        // Set in the constructor, before the model is built, so the maps applied in
        // OnModelCreating are the configuration source rather than an assembly scan.
        DisableApplyConfigurationsFromAssembly = true;
    }

    public virtual DbSet<ProgramSabiti> ProgramSabitleri { get; set; }
    public virtual DbSet<RaldezaParametre> Parametreler { get; set; }
    public virtual DbSet<RaldezaDbCulture> Cultures { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.ApplyConfiguration(new ProgramSabitiMap());
        modelBuilder.ApplyConfiguration(new RaldezaParametreMap());
        modelBuilder.ApplyConfiguration(new RaldezaDbCultureMap());

        // Both sequences must be declared here because the maps draw Id values from them with
        // HasSequence.
        modelBuilder.HasSequence<int>("PROGRAM_SABITLERI_SIRANO")
            .StartsAt(1)
            .IncrementsBy(1);

        modelBuilder.HasSequence<int>("SEQ_RALDEZA_DB_CULTURE")
            .StartsAt(1)
            .IncrementsBy(1);

        // Base configuration runs last, so anything it sets for these entities overrides the maps
        // above.
        base.OnModelCreating(modelBuilder);
    }
}
