// Stand-in for the IMvcBuilder extensions of Volo.Abp.AspNetCore.Mvc.
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Mvc.ApplicationParts;

namespace Microsoft.Extensions.DependencyInjection;

public static class AbpMvcBuilderExtensions
{
    public static void AddApplicationPartIfNotExists(this IMvcBuilder mvcBuilder, Assembly assembly)
    {
        if (!mvcBuilder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(part => part.Assembly == assembly))
        {
            mvcBuilder.AddApplicationPart(assembly);
        }
    }
}
