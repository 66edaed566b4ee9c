// Stand-in for Volo.Abp.AspNetCore.Mvc: adds ASP.NET Core MVC.
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.AspNetCore.Mvc;

public class AbpAspNetCoreMvcModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Adds only MVC, unlike ABP's module.
        context.Services.ExecutePreConfiguredActions(context.Services.AddMvc());
    }
}
