/*
 * Gives the raw SQL tests a table of their own. FwTestContext exposes FwTestKayit rows through
 * Kayitlar, and FwTestKayitMap maps them to FW_TEST_KAYIT. EnsureTable creates that table and its
 * sequence with raw DDL, so a test calls it on the context before the first insert.
 */
using LanroNix.EntityFrameworkCore.Abstractions;
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Model.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Backend.Tests.Framework;

/// <summary>A test-only context: like the project's contexts it calls only the base OnModelCreating, so its map
/// below reaches the model only through RaldezaDbContext.</summary>
public class FwTestContext : RaldezaDbContext
{
    public FwTestContext(DbContextOptions<FwTestContext> options) : base(options)
    {
    }

    public DbSet<FwTestKayit> Kayitlar { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);
    }

    /// <summary>Creates the test table and its sequence once per test run.</summary>
    public static void EnsureTable(FwTestContext context)
    {
        // The lock and the flag are static, so every instance in the process shares them and
        // parallel test classes issue the DDL only once. IF NOT EXISTS keeps a later run against
        // the same database harmless.
        lock (TableLock)
        {
            if (_tableReady)
                return;
            context.Database.ExecuteSqlRaw("""
                CREATE SEQUENCE IF NOT EXISTS "FW_TEST_KAYIT_SEQ";
                CREATE TABLE IF NOT EXISTS "FW_TEST_KAYIT" (
                    "ID" integer NOT NULL DEFAULT nextval('"FW_TEST_KAYIT_SEQ"') PRIMARY KEY,
                    "AD" character varying(100),
                    "TARIH" timestamp without time zone);
                """);
            // Set only after the DDL succeeds, so if ExecuteSqlRaw throws, the next caller tries
            // again.
            _tableReady = true;
        }
    }

    private static readonly object TableLock = new();
    private static bool _tableReady;
}

public class FwTestKayit : RaldezaEntity, IRaldezaIntId
{
    public int Id { get; set; }
    public string Ad { get; set; }
    public DateTime? Tarih { get; set; }
}

public class FwTestKayitMap : IEntityTypeConfiguration<FwTestKayit>
{
    public void Configure(EntityTypeBuilder<FwTestKayit> builder)
    {
        builder.ToTable("FW_TEST_KAYIT");
        builder.HasKey(x => x.Id);
        // The sequence name matches the one EnsureTable creates and uses as the default of the ID
        // column.
        builder.Property(x => x.Id).HasColumnName("ID").HasSequence("FW_TEST_KAYIT_SEQ");
        builder.Property(x => x.Ad).HasColumnName("AD").HasMaxLength(100);
        builder.Property(x => x.Tarih).HasColumnName("TARIH");
    }
}
