/*
 * Registers UserAuthContext through AddRaldezaDbContext with the Hbys schema type, then registers
 * IUserAuthCoreSvc and IUserAuthSvc as scoped services. It returns the same collection for
 * chaining.
 */
using LanroNix.AspNetCore.Hbys.Extensions;
using LanroNix.Hbys.UserAuth.Ef;
using LanroNix.Hbys.UserAuth.Services;
using LanroNix.Hbys.UserAuth.Services.Contracts;
using LanroNix.Model.Enums;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace LanroNix.Hbys.UserAuth.Extensions
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddHbysUserAuthSvc(this IServiceCollection services)
        {
            return services
                .AddRaldezaDbContext<UserAuthContext>(builder =>
                {
                    // With NoTracking, queried entities are not tracked, so saving changes to them
                    // needs an explicit Attach or Update. Change-tracking and lazy-loading proxies
                    // are turned off as well.
                    builder.UseQueryTrackingBehavior(Microsoft.EntityFrameworkCore.QueryTrackingBehavior.NoTracking);
                    builder.UseChangeTrackingProxies(false);
                    builder.UseLazyLoadingProxies(false);
                },
                RaldezaSchemaType.Hbys)
                .AddScoped<IUserAuthCoreSvc, UserAuthCoreSvc>()
                .AddScoped<IUserAuthSvc, UserAuthSvc>();
        }
    }
}
