using LanroNix.AspNetCore.Controllers;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using LanroNix.Model;
using Microsoft.Extensions.DependencyInjection;

namespace LanroNix.AspNetCore.Hbys.Controllers;

/// <summary>
/// Base controller whose CurrentUser resolves ICurrentUserSvc from the request's services on first
/// use and caches it per controller instance; it is null when no such service is registered.
/// </summary>
public abstract class HbysAuthorizedController : RaldezaControllerBase
{
	private ICurrentUserSvc _currentUser;
	protected ICurrentUserSvc CurrentUser => _currentUser ??= HttpContext.RequestServices.GetService<ICurrentUserSvc>();
}
