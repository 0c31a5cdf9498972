/*
 * Extension methods used by MVC action filters. Before an action runs, one adds the user's
 * permissions as claims to an authenticated user. After the action, the other copies the paging
 * figures of a paged result into an "X-Pagination" response header.
 */
using Microsoft.AspNetCore.Mvc.Filters;
using Lanronix.SivitCare.Api.Services.Contracts;
using System.Security.Claims;
using System.Text.Json;
using Lanronix.SivitCare.Api.Model.Interfaces;
using Microsoft.AspNetCore.Mvc;

namespace Lanronix.SivitCare.Api.Utils.Extensions;

public static class ActionFilterExtension
{
    public static void AddClaimsIdentity(this ActionExecutingContext context)
    {
        IUserPermissionSvc authSvc = context.HttpContext.RequestServices.GetRequiredService<IUserPermissionSvc>();
        // Requests without an authenticated identity return here. The permission service is still
        // resolved first, so it must be registered for every request.
        if (context.HttpContext.User.Identity?.IsAuthenticated != true)
        {
            return;
        }

        // Waits synchronously for GetAllAsync and takes the permission strings from its Result.
        // Each string becomes one claim of the permissions claim type, and all of them go on a new
        // identity added beside the existing one.
        ClaimsIdentity claims = new(authSvc.GetAllAsync().AsTask().Result.Result.Select(s => new Claim("https://schemas.microsoft.com/ws/2008/06/identity/claims/permissions", s)));
        context.HttpContext.User.AddIdentity(claims);
    }

    public static void AddPagedListHeader(this ActionExecutedContext context)
    {
        // Only an OkObjectResult whose value implements IPagedListDto gets the header. Any other
        // result leaves the headers unchanged.
        if (context.Result is not OkObjectResult { Value: IPagedListDto listDto })
        {
            return;
        }

        var metaData = new { listDto.TotalCount, listDto.PageSize, listDto.CurrentPage, listDto.TotalPages, listDto.HasNext, listDto.HasPrevious };
        context.HttpContext.Response.Headers.Add("X-Pagination", JsonSerializer.Serialize(metaData));
    }
}
