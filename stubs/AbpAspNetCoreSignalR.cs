// Stand-in for Volo.Abp.AspNetCore.SignalR: adds ASP.NET Core SignalR.
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.SignalR;

public abstract class AbpHub : Hub
{
}

public class AbpAspNetCoreSignalRModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Unlike ABP's module, this discovers and maps no hubs.
        context.Services.AddSignalR();
    }
}
