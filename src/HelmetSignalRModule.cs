/*
 * Wires the helmet SignalR layer into an ABP application. It registers this assembly as an MVC
 * application part and makes HelmetResource localization fall back to AbpUiResource texts. After
 * initialization it maps HelmetHub at /ics-hubs/helmet. The DependsOn attributes make ABP
 * initialize the contracts, MVC and SignalR modules first, so their services are available here.
 */
using Zalvotia.Ics.Helmet.Localization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Localization.Resources.AbpUi;
using Volo.Abp;
using Volo.Abp.AspNetCore;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.SignalR;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using static Microsoft.Extensions.DependencyInjection.AbpMvcBuilderExtensions;
using System;

namespace Zalvotia.Ics.Helmet;

[DependsOn(
    typeof(HelmetApplicationContractsModule),
    typeof(AbpAspNetCoreMvcModule))]
[DependsOn(typeof(AbpAspNetCoreSignalRModule))]
public class HelmetSignalRModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // The IfNotExists form keeps the assembly from being added twice when another module
            // has already added it.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(HelmetSignalRModule).Assembly);
        });
    }
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            options.Resources
                .Get<HelmetResource>()
                .AddBaseTypes(
                    typeof(AbpUiResource)
                );
        });
    }
    /// <summary>
    /// Mapping in the post-initialization phase puts the hub after every module's regular
    /// initialization.
    /// </summary>
    public override void OnPostApplicationInitialization(ApplicationInitializationContext context)
    {
        var app = context.GetApplicationBuilder();
        app.UseConfiguredEndpoints(endpoints =>
        {
            endpoints.MapHub<HelmetHub>("/ics-hubs/helmet", options =>
            {
                // A long-polling request is held open for up to 30 seconds before the server
                // answers with no data.
                options.LongPolling.PollTimeout = TimeSpan.FromSeconds(30);
            });
        });
    }
}
