// Stand-in for the application extensions of Volo.Abp.AspNetCore.
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp;

public static class AbpAspNetCoreApplicationExtensions
{
    public static IApplicationBuilder GetApplicationBuilder(this ApplicationInitializationContext context)
    {
        return context.ServiceProvider.GetRequiredService<IObjectAccessor<IApplicationBuilder>>().Value!;
    }

    public static void UseConfiguredEndpoints(this IApplicationBuilder app, Action<IEndpointRouteBuilder> configure)
    {
        // Unlike ABP, this runs only the given action and skips the endpoints configured in
        // AbpEndpointRouterOptions.
        app.UseEndpoints(configure);
    }
}
