using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.Authorization;

namespace LanroNix.AspNetCore.Hbys.Conventions;

/// <summary>
/// Adds the HbysDefault authorization policy to API controllers that carry neither an Authorize nor
/// an AllowAnonymous attribute. Controllers without the ApiController attribute are left untouched,
/// and attributes on individual actions are not looked at here.
/// </summary>
public class AddHbysAuthorizeFiltersControllerConvention : IControllerModelConvention
{
	public void Apply(ControllerModel controller)
	{
		if (controller.Attributes.Any(a => a is ApiControllerAttribute) && !controller.Attributes.Any(a => a is AuthorizeAttribute or AllowAnonymousAttribute))
		{
			controller.Filters.Add(new AuthorizeFilter("HbysDefault"));
		}
	}
}
