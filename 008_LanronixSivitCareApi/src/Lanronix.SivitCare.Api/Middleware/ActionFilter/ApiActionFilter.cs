/*
 * Before each action it calls AddClaimsIdentity on the executing context, and after the action it
 * calls AddPagedListHeader on the executed context.
 */
using Lanronix.SivitCare.Api.Utils.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Lanronix.SivitCare.Api.Middleware.ActionFilter;

public class ApiActionFilter : IActionFilter
{
    public void OnActionExecuting(ActionExecutingContext context)
    {
        context.AddClaimsIdentity();
    }

    public void OnActionExecuted(ActionExecutedContext context)
    {
        context.AddPagedListHeader();
    }
}
