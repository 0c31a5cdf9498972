/*
 * Collects audit statements for changes made inside database transactions and runs them after the
 * commit. When a savepoint is released, the context's changed entries are turned into audit SQL
 * and parked in a weak table keyed by the transaction. At commit, the still-pending entries are
 * converted, the parked statements are put in front of them, and the whole list runs on a
 * background task. Each callback builds a fresh AuditService from the current HTTP user, a logger,
 * the audit context factory and the event's own context.
 */
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Transactions;
using LanroNix.AspNetCore.Hbys.Services;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Utils;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;

namespace LanroNix.AspNetCore.Hbys.Audit;

internal class AuditDbTransactionInterceptor : DbTransactionInterceptor
{
    private readonly IDbContextFactory<AuditContext> _auditContextFactory;
    private readonly ILoggerFactory _loggerFactory;
    private readonly IHttpContextAccessor _httpContextAccessor;
	public AuditDbTransactionInterceptor(IDbContextFactory<AuditContext> auditContextFactory, ILoggerFactory loggerFactory, IHttpContextAccessor httpContextAccessor)
    {
	    _auditContextFactory = auditContextFactory;
	    _loggerFactory = loggerFactory;
	    _httpContextAccessor = httpContextAccessor;
    }

    // SaveChanges in a caller's transaction accepts its entries before the commit: their audit is read when it releases its savepoint
    private readonly ConditionalWeakTable<DbTransaction, List<AuditService.AuditSql>> _savedInTransaction = new();

    public override void ReleasedSavepoint(DbTransaction transaction, TransactionEventData eventData)
    {
	    var auditSvc = new AuditService(new CurrentUserSvc(_httpContextAccessor), _loggerFactory.CreateLogger<AuditService>(), _auditContextFactory, eventData.Context);
	    // GetOrCreateValue makes an empty list on the first savepoint of a transaction, and later
	    // savepoints append to it. The weak key keeps the list only as long as the transaction
	    // object lives.
	    _savedInTransaction.GetOrCreateValue(transaction).AddRange(auditSvc.GetAuditSqlList(auditSvc.GetChangedEntries()));

	    base.ReleasedSavepoint(transaction, eventData);
    }

    public override Task ReleasedSavepointAsync(DbTransaction transaction, TransactionEventData eventData, CancellationToken cancellationToken = new CancellationToken())
    {
	    // Runs the synchronous path, so audit SQL is gathered the same way for both variants
	    // before the base task is returned.
	    ReleasedSavepoint(transaction, eventData);

	    return base.ReleasedSavepointAsync(transaction, eventData, cancellationToken);
    }
    
    public override void TransactionCommitted(DbTransaction transaction, TransactionEndEventData eventData)
    {
		var auditSvc = new AuditService(new CurrentUserSvc(_httpContextAccessor), _loggerFactory.CreateLogger<AuditService>(), _auditContextFactory, eventData.Context);
	    var entries = auditSvc.GetChangedEntries();
	    var auditSql = auditSvc.GetAuditSqlList(entries);
	    // Parked statements go first so the list follows the order of saving. For example,
	    // savepoints yielding 3 and then 2 statements, plus 1 at commit, give 6 statements: the 3,
	    // the 2, then the commit's 1.
	    if (_savedInTransaction.TryGetValue(transaction, out var saved)) auditSql.InsertRange(0, saved);
	    // Not awaited: the commit callback returns at once, and CancellationToken.None keeps the
	    // audit run from being cancelled.
	    Task.Run(() => auditSvc.RunAuditSqlListAsync(auditSql, CancellationToken.None));
		
		base.TransactionCommitted(transaction, eventData);
    }
    
    public override Task TransactionCommittedAsync(DbTransaction transaction, TransactionEndEventData eventData, CancellationToken cancellationToken = new CancellationToken())
    {
	    var auditSvc = new AuditService(new CurrentUserSvc(_httpContextAccessor), _loggerFactory.CreateLogger<AuditService>(), _auditContextFactory, eventData.Context);
	    var entries = auditSvc.GetChangedEntries();
	    var auditSqlList = auditSvc.GetAuditSqlList(entries);
	    if (_savedInTransaction.TryGetValue(transaction, out var saved)) auditSqlList.InsertRange(0, saved);
	    // Unlike the synchronous variant, the caller's token goes to both Task.Run and the run
	    // itself, so cancelling it can skip or stop the audit write.
	    Task.Run(() => auditSvc.RunAuditSqlListAsync(auditSqlList, cancellationToken), cancellationToken);
	    
	    return base.TransactionCommittedAsync(transaction, eventData, cancellationToken);
    }
}
