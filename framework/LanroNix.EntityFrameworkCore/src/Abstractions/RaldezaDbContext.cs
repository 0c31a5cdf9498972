// Part of the LanroNix.EntityFrameworkCore framework package (not served): written from its callers.
using LanroNix.EntityFrameworkCore.Extensions;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.EntityFrameworkCore.Abstractions;

/// <summary>
/// Base of the contexts: applies every IEntityTypeConfiguration of the derived context's assembly (unless
/// <see cref="DisableApplyConfigurationsFromAssembly"/> is set) and gives the keys mapped with
/// <c>HasSequence</c> their value from the named database sequence.
/// </summary>
public abstract class RaldezaDbContext : DbContext
{
    protected RaldezaDbContext(DbContextOptions options) : base(options)
    {
        // Every SaveChanges runs in a transaction, so the commit interceptors (audit rows) see each save.
        Database.AutoTransactionBehavior = AutoTransactionBehavior.Always;
    }

    public bool DisableApplyConfigurationsFromAssembly { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        if (!DisableApplyConfigurationsFromAssembly)
            modelBuilder.ApplyConfigurationsFromAssembly(GetType().Assembly);
        base.OnModelCreating(modelBuilder);
    }

    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        base.ConfigureConventions(configurationBuilder);
        configurationBuilder.Conventions.Add(_ => new SequenceConvention(Database.GetRaldezaDatabaseType()));
    }
}
