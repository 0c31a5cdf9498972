/*
 * Empty EF Core context that the audit interceptors create through a context factory from injected
 * options.
 */
using LanroNix.AspNetCore.Hbys.Ef.Entities;
using Microsoft.EntityFrameworkCore;

namespace LanroNix.AspNetCore.Hbys.Audit;

internal class AuditContext : DbContext
{
	protected AuditContext() {}
	public AuditContext(DbContextOptions options) : base(options) {}
}
