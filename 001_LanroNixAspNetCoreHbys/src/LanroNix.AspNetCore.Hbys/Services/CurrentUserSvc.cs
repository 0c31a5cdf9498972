/*
 * Reads the signed-in user's identity from the claims of the current HTTP request's principal. The
 * principal is captured once, when the object is constructed. Properties then read claims on
 * demand: numeric ones go through Convert.ToInt32, and role checks test the list of role claims.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using LanroNix.AspNetCore.Extensions;
using LanroNix.AspNetCore.Hbys.Services.Contracts;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;

namespace LanroNix.AspNetCore.Hbys.Services
{
  internal class CurrentUserSvc : ICurrentUserSvc
  {
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly ClaimsPrincipal _user;

    public CurrentUserSvc(IHttpContextAccessor httpContextAccessor)
    {
      _httpContextAccessor = httpContextAccessor;
      // The principal is fixed at construction. With no HttpContext it is null, so every int
      // property returns 0 and every string property returns null.
      _user = httpContextAccessor.HttpContext?.User;
    }

    /// <summary>
    /// Convert.ToInt32 of a null string gives 0, while a claim value that is not an integer throws
    /// FormatException.
    /// </summary>
    public int Sid => Convert.ToInt32(_user?.FindFirstValue(ClaimTypes.Sid));
    public int UserId => Convert.ToInt32(_user?.FindFirstValue(ClaimTypes.NameIdentifier));
    public int InstutionId => Convert.ToInt32(_user?.FindFirstValue(LanronixClaimTypes.CInstutionId));
    public string Username => _user?.FindFirstValue(ClaimTypes.Name);
    public string FullName => _user?.FindFirstValue(ClaimTypes.GivenName);
    public string Name => _user?.FindFirstValue(LanronixClaimTypes.CName);
    public string Surname => _user?.FindFirstValue(ClaimTypes.Surname);
    public int DilId => Convert.ToInt32(_user?.FindFirstValue(LanronixClaimTypes.CDilId));
    public int AudienceId => Convert.ToInt32(_user?.FindFirstValue(LanronixClaimTypes.CAudienceId));
    public int ActiveDepartmentId => Convert.ToInt32(_user?.FindFirstValue(LanronixClaimTypes.CActiveDepartmentId));
    public string ActiveDepartmentName => _user?.FindFirstValue(LanronixClaimTypes.CActiveDepartmentName);
    /// <summary>
    /// A department counts as chosen only when its id claim parses to a positive number; a missing
    /// claim gives 0 and so false.
    /// </summary>
    public bool DepartmanBelirtildiMi => ActiveDepartmentId > 0;
    public List<string> Role => _user?.FindAll(ClaimTypes.Role).Select(c => c.Value).ToList();

    /// <summary>
    /// List.Contains does an ordinal, case-sensitive match, so a role claim of "Admin" does not
    /// count as "admin".
    /// </summary>
    public bool IsAdmin => Role.Contains("admin");
    public bool IsSysAdmin => Role.Contains("sysAdmin");
    public bool IsPhysician => Role.Contains("physician");

    /// <summary>
    /// Unlike the other properties, this reads the accessor's HttpContext each time it is used and
    /// blocks on the async token lookup for the Bearer scheme.
    /// </summary>
    public string Token => _httpContextAccessor.HttpContext.GetTokenAsync("Bearer", "access_token").Result;
  }
}
