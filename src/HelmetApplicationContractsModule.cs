/*
 * Registers HelmetResource in the localization resource dictionary, keyed by its type, when the
 * module configures its services.
 */
using Zalvotia.Ics.Helmet.Localization;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Helmet;

public class HelmetApplicationContractsModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            options.Resources.Add<HelmetResource>();
        });
    }
}
