using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.Authorization;

namespace LanroNix.AspNetCore.Hbys.Conventions;

/// <summary>
/// Adds the HbysDefault policy filter to each action that carries neither an Authorize nor an
/// AllowAnonymous attribute, and leaves actions with either one untouched.
/// </summary>
public class AddHbysAuthorizeFiltersActionConvention : IActionModelConvention
{
	public void Apply(ActionModel action)
	{
		if (action.Attributes.Any(a => a is AuthorizeAttribute or AllowAnonymousAttribute))
			return;

		action.Filters.Add(new AuthorizeFilter("HbysDefault"));
	}
}
