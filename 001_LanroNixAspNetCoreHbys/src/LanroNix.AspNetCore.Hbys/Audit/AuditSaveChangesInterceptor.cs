/*
 * Before each save, fills fields on the context's changed entries through AuditService, so those
 * values are on the entities when EF Core writes them. The synchronous and asynchronous hooks do
 * the same work. Each builds a fresh AuditService from the current user, a logger, the audit
 * context factory and the saving context, then passes the interception result on unchanged.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;
using LanroNix.AspNetCore.Hbys.Services;
using Microsoft.AspNetCore.Http;

namespace LanroNix.AspNetCore.Hbys.Audit;

internal class AuditSaveChangesInterceptor : SaveChangesInterceptor
{
    private readonly IDbContextFactory<AuditContext> _auditContextFactory;
    private readonly ILoggerFactory _loggerFactory;
    private readonly IHttpContextAccessor _httpContextAccessor;

    public AuditSaveChangesInterceptor(IDbContextFactory<AuditContext> auditContextFactory, ILoggerFactory loggerFactory, IHttpContextAccessor httpContextAccessor)
    {
	    _auditContextFactory = auditContextFactory;
	    _loggerFactory = loggerFactory;
	    _httpContextAccessor = httpContextAccessor;
    }

    public override InterceptionResult<int> SavingChanges(DbContextEventData eventData, InterceptionResult<int> result)
    {
	    var auditSvc = new AuditService(new CurrentUserSvc(_httpContextAccessor), _loggerFactory.CreateLogger<AuditService>(), _auditContextFactory, eventData.Context);
	    var entries = auditSvc.GetChangedEntries();
	    // Happens before the base call, so the filled fields belong to the same save and are in
	    // the same SQL.
	    auditSvc.SetEntityFields(entries);
		
		return base.SavingChanges(eventData, result);
    }
    
    /// <summary>
    /// Only the base call is asynchronous; the field work runs synchronously and does not observe
    /// the token.
    /// </summary>
    public override ValueTask<InterceptionResult<int>> SavingChangesAsync(DbContextEventData eventData, InterceptionResult<int> result, CancellationToken cancellationToken = new CancellationToken())
    {
	    var auditSvc = new AuditService(new CurrentUserSvc(_httpContextAccessor), _loggerFactory.CreateLogger<AuditService>(), _auditContextFactory, eventData.Context);
	    var entries = auditSvc.GetChangedEntries();
	    auditSvc.SetEntityFields(entries);
	    
	    return base.SavingChangesAsync(eventData, result, cancellationToken);
    }
}
