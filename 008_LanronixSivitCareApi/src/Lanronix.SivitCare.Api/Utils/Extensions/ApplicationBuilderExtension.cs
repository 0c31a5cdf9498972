/*
 * Seeds permission-type rows at startup. It opens a service scope, sets the database session, and
 * gathers policy names from two places: AuthorizePerm attributes on controller members and
 * PolicyPerm.GetPerms. Each name not yet stored is added as a PermissionType. AddPermissionType
 * only stages entities, so the single SaveChanges in SeedData must come after both loops, or the
 * staged rows are lost.
 */
using System.Reflection;
using LanroNix.AspNetCore.Hbys.Controllers;
using Lanronix.SivitCare.Api.Middleware.Permission.Attributes;
using Lanronix.SivitCare.Api.Middleware.Permission.Constants;
using Lanronix.SivitCare.Ef;
using Lanronix.SivitCare.Ef.Entities;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Lanronix.SivitCare.Api.Utils.Extensions;

public static class ApplicationBuilderExtension
{
    public static void SeedData(this IApplicationBuilder app)
    {
        using IServiceScope scope = app.ApplicationServices.CreateScope();
        SivitCareContext context = scope.ServiceProvider.GetService<SivitCareContext>();
        // GetService returns null when no SivitCareContext is registered. In that case seeding is
        // skipped without error.
        if (context == null)
        {
            return;
        }

        context.PostgreDbSetSession(1001145, 1001145, 1001145.ToString(), 1001145);

        foreach (AuthorizePermAttribute authorizePermAttribute in GetPolicyAttributes())
        {
            AddPermissionType(context, authorizePermAttribute.Policy);
        }

        foreach (string policyPerm in PolicyPerm.GetPerms())
        {
            AddPermissionType(context, policyPerm);
        }

        context.SaveChanges();
    }

    private static void AddPermissionType(SivitCareContext context, string policy)
    {
        // The Local check catches names staged earlier in this same run but not yet saved. The
        // database query catches names saved on earlier runs. A policy that appears both on an
        // attribute and in PolicyPerm is therefore added once.
        if (context.PermissionType.Local.Any(a => a.PermissionKey == policy) || context.PermissionType.Any(a => a.PermissionKey == policy))
        {
            return;
        }

        context.PermissionType.Add(new PermissionType
        {
            PermissionKey = policy,
            ModuleCode = 1001145,
            Description = string.Empty
        });
    }

    /// <summary>
    /// Looks for types assignable to HbysAuthorizedController that have at least one member with
    /// AuthorizePerm. For each such member it collects that member's attributes. A policy used on
    /// several members can still repeat after Distinct, but AddPermissionType skips the repeats.
    /// </summary>
    private static List<AuthorizePermAttribute> GetPolicyAttributes()
    {
        List<AuthorizePermAttribute> result = new();

        IEnumerable<IEnumerable<AuthorizePermAttribute>> attributes = typeof(ApplicationBuilderExtension).Assembly // the program's own controllers (its entry assembly when it runs alone)
            ?.GetTypes()
            .Where(w => typeof(HbysAuthorizedController).IsAssignableFrom(w) && w.GetMembers().Any(a => a.GetCustomAttributes<AuthorizePermAttribute>().Any()))
            .Select(cnt => cnt.GetMembers().Where(w => w.GetCustomAttributes<AuthorizePermAttribute>().Any()).Select(s => s.GetCustomAttributes<AuthorizePermAttribute>()))
            .SelectMany(attributes => attributes);

        // The query yields one attribute sequence per member. They are flattened into a single
        // list here.
        foreach (IEnumerable<AuthorizePermAttribute> authorizePermAttributes in attributes)
        {
            result.AddRange(authorizePermAttributes);
        }

        return result.Distinct().ToList();
    }
}
