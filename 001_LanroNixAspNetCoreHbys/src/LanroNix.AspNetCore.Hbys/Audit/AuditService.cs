/*
 * Turns the tracked changes of an Entity Framework context into audit INSERT statements and runs
 * them on a separate audit context. GetChangedEntries collects the added, modified and deleted
 * entries. SetEntityFields stamps the audit columns of IAuditEntity rows. GetAuditSqlList builds
 * parameterized inserts for each entry, and RunAuditSqlListAsync executes them in order. The
 * operation code and log text come from each entry's state, so entries must still be Added,
 * Modified or Deleted when GetAuditSqlList reads them.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.EntityFrameworkCore.Audit;
using LanroNix.EntityFrameworkCore.Extensions;
using LanroNix.Utils.Converter;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.Logging;
// ReSharper disable ForCanBeConvertedToForeach

namespace LanroNix.AspNetCore.Hbys.Audit;

internal class AuditService
{
    /// <summary>
    /// May be null; the session id written to audit rows then falls back to -1.
    /// </summary>
    private readonly ICurrentUserSvc? _currentUser;
    private readonly ILogger<AuditService> _logger;
    /// <summary>
    /// Creates a fresh AuditContext for each RunAuditSqlListAsync call, so the audit inserts run
    /// apart from the tracked context.
    /// </summary>
    private readonly IDbContextFactory<AuditContext> _auditContextFactory;
    /// <summary>
    /// Supplies the change tracker and the sequence values for DEL$ rows. When it is null,
    /// GetChangedEntries returns null.
    /// </summary>
    private readonly DbContext? _dbContext;

    /// <summary>
    /// Tables whose deleted rows are also copied in full to a DEL$ table. They are matched exactly
    /// against the mapped table name.
    /// </summary>
    private readonly List<string> _delAuditTables = new()
    {
        "COVID_ADVERS",
        "HASTA_RAPOR",
        "HASTA_RAPOR_DOKTOR",
        "KIMLIK_GIZLIK_KAYIT",
        "KULLANICI_YETKI_TANIMLARI",
        "ONKAYIT",
        "PERSONEL_KURUM_YETKI",
        "PER_KADROLAR",
        "PER_KULLANICI_EKRAN_YETKI",
        "PER_KULLANICI_PERS_YETKI",
        "PER_KULLANICI_RAPOR_YETKI",
        "PER_NOBETCI_SORUMLULAR",
        "PER_NOBETCI_SORUMLULAR_DET",
        "PER_RAPOR_TAKIP",
        "PER_SAGLIK_FISI_ASILAR",
        "PER_SAGLIK_FISI_DIGER_YARA",
        "STD_PAKET_TANIMLARI",
        "YATIS_POLIKLINIK",
        "YUKLENEN_HIZMETLER"
    };

    public AuditService(ICurrentUserSvc? currentUser, ILogger<AuditService> logger,
        IDbContextFactory<AuditContext> auditContextFactory, DbContext? dbContext)
    {
        _currentUser = currentUser;
        _logger = logger;
        _auditContextFactory = auditContextFactory;
        _dbContext = dbContext;
    }

    /// <summary>
    /// DetectChanges runs first, so edits to tracked entities that were not yet noticed show up as
    /// Modified. Unchanged and Detached entries are left out.
    /// </summary>
    public List<EntityEntry>? GetChangedEntries()
    {
        _dbContext?.ChangeTracker.DetectChanges();

        return _dbContext?.ChangeTracker.Entries()
            .Where(p =>
                p.State is EntityState.Added or EntityState.Modified || p.State == EntityState.Deleted).ToList();
    }

    public void SetEntityFields(List<EntityEntry> entries)
    {
        foreach (var entityEntry in entries)
        {
            // Falls back to -1 when there is no current user or its Sid is zero or negative.
            var usrId = -1;
            if (_currentUser != null && _currentUser.Sid > 0) usrId = _currentUser.Sid;

            switch (entityEntry.State)
            {
                // A new row gets the same time and user for its creation and last-update fields,
                // and starts at version 1.
                case EntityState.Added:
                    // raldeza_ile başlayan alanlar ekleme yapıldığında
                    if (entityEntry.Entity is IAuditEntity aee1)
                    {
                        aee1.RaldezaInsertDate = DateTime.Now;
                        aee1.RaldezaInsertOturumId = usrId;
                        aee1.RaldezaLastUpdateDate = DateTime.Now;
                        aee1.RaldezaLastUpdateOturumId = usrId;
                        aee1.RaldezaVersiyon = 1;
                    }

                    break;

                case EntityState.Modified:
                    // raldeza_ile başlayan alanlar update yapıldığında
                    if (entityEntry.Entity is IAuditEntity aee2)
                    {
                        aee2.RaldezaLastUpdateDate = DateTime.Now;
                        aee2.RaldezaLastUpdateOturumId = usrId;
                        // A missing version counts as 1, so null becomes 2 and 5 becomes 6.
                        aee2.RaldezaVersiyon =
                            (aee2.RaldezaVersiyon.HasValue ? aee2.RaldezaVersiyon.GetValueOrDefault() : 1) + 1;
                    }

                    break;

                // Only the version changes here; the dates and the user stay as they were.
                case EntityState.Deleted:
                    // kayıt silinmek için işaretlendiğinde versiyon artıyor
                    if (entityEntry.Entity is IAuditEntity aee3)
                        aee3.RaldezaVersiyon =
                            (aee3.RaldezaVersiyon.HasValue ? aee3.RaldezaVersiyon.GetValueOrDefault() : 1) + 1;
                    break;
            }
        }
    }

    public List<AuditSql> GetAuditSqlList(IEnumerable<EntityEntry> entries)
    {
        var list = new List<AuditSql>();

        foreach (var entry in entries)
        {
            // Operation codes are 0 for deleted, 1 for modified and 2 for added. Added and Deleted
            // always give non-empty log text.
            var islemTurId = 0;
            var logBilgisi = new StringBuilder();
            switch (entry.State)
            {
                case EntityState.Deleted:
                    islemTurId = 0;
                    logBilgisi.Append("Silindi");
                    break;
                case EntityState.Modified:
                    islemTurId = 1;
                    // Ozel Ozellikler
                    var cv = entry.CurrentValues;
                    var ov = entry.OriginalValues;
                    // Properties marked with AuditIgnoreAttribute, including inherited marks, are
                    // left out of the change log, matched by name.
                    var ignoredProps = entry.Entity
                        .GetType()
                        .GetProperties()
                        .Where(p => p.GetCustomAttribute<AuditIgnoreAttribute>(true) != null)
                        .ToList();

                    var auditedProps = cv.Properties
                        .Where(prop => ignoredProps.All(p => p.Name != prop.Name))
                        .ToList();

                    foreach (var property in auditedProps)
                    {
                        // A value changed to null is still logged, because Equals is called only
                        // on a non-null current value.
                        if (cv[property] is null && ov[property] is null)
                            continue;

                        if (cv[property] is not null && cv[property].Equals(ov[property]))
                            continue;

                        // Each changed property adds one line holding the property, its old value
                        // and its new value. Appending stops once the text reaches 4000
                        // characters, though the last line added can push it past that.
                        if (logBilgisi.Length >= 4000) break;
                        if (logBilgisi.Length > 0) logBilgisi.AppendLine();
                        logBilgisi.Append(property).Append(" = (").Append(ov[property]).Append(") -> (")
                            .Append(cv[property]).Append(')');
                    }

                    break;
                case EntityState.Added:
                    islemTurId = 2;
                    logBilgisi.Append("Eklendi.");
                    break;
            }

            // A modification that changed no audited property leaves the log empty. Both builders
            // then return null, so nothing is written for that entry.
            if (entry.Entity is IAuditEntity)
            {
                var log = logBilgisi.ToString();

                var auditIslem = AuditIslemSql(entry, islemTurId, log);
                if (auditIslem != null) list.Add(auditIslem);

                var auditEntity = AuditEntitySql(entry, islemTurId, log);
                if (auditEntity != null) list.Add(auditEntity);
            }

            // This check runs for every entry, whether or not it implements IAuditEntity.
            // AuditDeleteEntitySql itself drops entries that are not Deleted.
            if (_delAuditTables.Contains(entry.Metadata.GetTableName()))
            {
                var item = AuditDeleteEntitySql(entry);
                if (item != null) list.Add(item);
            }
        }

        return list;
    }

    /// <summary>
    /// Statements run one by one in list order, and the result is the sum of the affected rows.
    /// </summary>
    public async Task<int> RunAuditSqlListAsync(IReadOnlyList<AuditSql> list, CancellationToken cancellationToken)
    {
        if (list == null || !list.Any())
            return 0;

        var auditContext = await _auditContextFactory.CreateDbContextAsync(cancellationToken);

        try
        {
            var result = 0;

            // DbException failures are counted over the whole list, not per statement. Each
            // failure waits one second and repeats the same statement. The sixth failure logs the
            // SQL and ends the loop, so the later statements are not run.
            var tryCounter = 0;
            for (var i = 0; i < list.Count; i++)
            {
                var auditSql = list[i];
                try
                {
                    // Values are ordered by Index so that the {n} placeholders in the SQL line up
                    // with the passed values.
                    var paramValues = auditSql.Params.OrderBy(p => p.Index).Select(p => p.Value);
                    result += await auditContext.Database
                        .ExecuteSqlRawAsync(auditSql.Sql, paramValues, cancellationToken);
                }
                catch (DbException e)
                {
                    if (++tryCounter == 6)
                    {
                        _logger.LogError(e, auditSql.Sql);
                        break;
                    }

                    Thread.Sleep(1000);
                    i--;
                }
                catch (Exception e)
                {
                    _logger.LogError(e, auditSql.Sql);
                    break;
                }
            }

            return result;
        }
        finally
        {
            // The audit context is disposed even when a statement throws.
            if (auditContext != null) await auditContext.DisposeAsync();
        }
    }

    private AuditSql? AuditDeleteEntitySql(EntityEntry entry)
    {
        if (entry.State != EntityState.Deleted) return null;

        var tableName = entry.Metadata.GetTableName();
        if (string.IsNullOrWhiteSpace(tableName)) return null;

        // The table part is cut to 26 characters, which keeps DEL$ names to at most 30 characters
        // and DL$ sequence names to at most 29.
        if (tableName.Length > 26) tableName = tableName[..26];

        var delTableName = "DEL$" + tableName;
        var seqName = "DL$" + tableName;

        var list = CreateAuditSqlPrams(entry);
        // The extra columns take the next indexes after the entity's own values. For values
        // indexed 0 to 4, DEL$ID gets 5, DEL$OTURUM_KODU gets 6 and DEL$ZAMAN gets 7.
        var n = list.Max(p => p.Index) + 1;

        list.Add(new SqlParam(n++, "DEL$ID", _dbContext.Database.SequenceNextValAsync(seqName).Result));
        list.Add(new SqlParam(n++, "DEL$OTURUM_KODU", GetOturumId()));
        list.Add(new SqlParam(n, "DEL$ZAMAN", DateTime.Now));

        return CreateAuditSql(delTableName, list);
    }

    private int? AuditKeyIntValue(EntityEntry entry)
    {
        // Only the first primary key property is read. A numeric key fills ID_INT and a string key
        // fills ID_STR, leaving the other null.
        var key = entry.Metadata.FindPrimaryKey()?.Properties[0]?.PropertyInfo;
        return key is not null && TypeConverter.IsNumeric(key.PropertyType)
            ? Convert.ToInt32(key.GetValue(entry.Entity))
            : null;
    }

    private string? AuditKeyStrValue(EntityEntry entry)
    {
        var key = entry.Metadata.FindPrimaryKey()?.Properties[0]?.PropertyInfo;
        return key?.PropertyType == typeof(string)
            ? Convert.ToString(key.GetValue(entry.Entity))
            : null;
    }

    /// <summary>
    /// Writes one summary row per change to AUD$$LOGISLEM: the table, operation code, time,
    /// session, key and log text.
    /// </summary>
    private AuditSql? AuditIslemSql(EntityEntry entry, int islemTur, string logBilgisi)
    {
        if (string.IsNullOrWhiteSpace(logBilgisi))
            return null;

        var i = 0;
        var list = new List<SqlParam>
        {
            new(i++, "TABLO_ADI", entry.Metadata.GetTableName()),
            new(i++, "ISLEM_TURU", islemTur),
            new(i++, "ZAMAN", DateTime.Now),
            new(i++, "OTURUM_KODU", GetOturumId()),
            new(i++, "ID_INT", AuditKeyIntValue(entry)),
            new(i++, "ID_STR", AuditKeyStrValue(entry)),
            new(i, "ACIKLAMA", logBilgisi)
        };

        return CreateAuditSql("AUD$$LOGISLEM", list);
    }

    private AuditSql? AuditEntitySql(EntityEntry entry, int islemTur, string logBilgisi)
    {
        if (string.IsNullOrWhiteSpace(logBilgisi))
            return null;

        var tablo = entry.Metadata.GetTableName();

        if (string.IsNullOrWhiteSpace(tablo))
            return null;

        var tableName = "AUD$" + tablo;
        // For a 28-character table name, AUD$ makes it 32 characters, which is then cut back to
        // 30.
        if (tableName.Length > 30) tableName = tableName[..30];

        var list = CreateAuditSqlPrams(entry);
        var i = list.Max(p => p.Index) + 1;

        // The session and operation columns are added after the entity's own values, so a full
        // copy of the row is stored together with who changed it and how.
        list.Add(new SqlParam(i++, "AUD$OTURUM_KODU", GetOturumId()));
        list.Add(new SqlParam(i, "AUD$ISLEM_TUR", islemTur));

        return CreateAuditSql(tableName, list);
    }

    private int GetOturumId()
    {
        // Unlike SetEntityFields, this returns a zero or negative Sid unchanged; only a missing
        // user gives -1.
        return _currentUser?.Sid ?? -1;
    }

    /// <summary>
    /// Column names go into the SQL text, while values stay as {index} placeholders. For example,
    /// Insert Into T( A, B ) VALUES ( {0}, {1} ).
    /// </summary>
    private static AuditSql CreateAuditSql(string tableName, List<SqlParam> sqlParams)
    {
        var cols = string.Join(", ", sqlParams.Select(p => p.ColumnName));
        var prms = string.Join(", ", sqlParams.Select(p => "{" + p.Index + "}"));

        var sql = $"Insert Into {tableName}( {cols} ) VALUES ( {prms} )";

        return new AuditSql
        {
            Sql = sql,
            Params = sqlParams
        };
    }

    /// <summary>
    /// One INSERT statement together with the values for its placeholders.
    /// </summary>
    internal class AuditSql
    {
        public string Sql { get; set; }

        public List<SqlParam> Params { get; set; }
    }

    /// <summary>
    /// Index is the placeholder number used in the SQL, and ColumnName is the target column.
    /// </summary>
    internal class SqlParam
    {
        public SqlParam(int index, string columnName, object value)
        {
            Index = index;
            ColumnName = columnName;
            Value = value;
        }

        public int Index { get; set; }

        public string ColumnName { get; set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// Copies every mapped property that is not ignored and has a non-null value, so null columns
    /// are left out of the insert. Skipped properties take no index, so indexes run from 0 without
    /// gaps.
    /// </summary>
    private static List<SqlParam> CreateAuditSqlPrams(EntityEntry entry)
    {
        var tableName = entry.Metadata.GetTableName();

        if (string.IsNullOrWhiteSpace(tableName))
            return null;

        // Column names are resolved for the entity's own table and schema.
        var obj = StoreObjectIdentifier.Table(tableName, entry.Metadata.GetSchema());
        var list = new List<SqlParam>();

        var properties = entry.Metadata.GetProperties().Where(p =>
                p.PropertyInfo?.GetCustomAttribute<AuditIgnoreAttribute>(true) == null)
            .ToList();

        var i = 0;
        foreach (var p in properties)
        {
            var columnName = p.GetColumnName(obj);
            if (string.IsNullOrWhiteSpace(columnName))
                continue;

            var v = p.PropertyInfo?.GetValue(entry.Entity);

            if (v is null) continue;

            // Enum values are written as their GetHashCode result rather than as the enum object.
            var val = v.GetType().IsEnum ? v.GetHashCode() : v;

            list.Add(new SqlParam(i++, columnName, val));
        }

        return list;
    }
}
