// Stand-in for Volo.Abp.Localization: the resources that modules add.
using System;
using System.Collections.Generic;

namespace Volo.Abp.Localization;

public class AbpLocalizationOptions
{
    public LocalizationResourceDictionary Resources { get; } = new LocalizationResourceDictionary();
}

public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
{
    public void Add<TResource>()
    {
        // Returns nothing, unlike ABP, whose Add returns the new resource.
        Add(typeof(TResource), new LocalizationResource());
    }

    public LocalizationResource Get<TResource>()
    {
        return this[typeof(TResource)];
    }
}

public class LocalizationResource
{
    public List<Type> BaseResourceTypes { get; } = new List<Type>();

    public void AddBaseTypes(params Type[] types)
    {
        BaseResourceTypes.AddRange(types);
    }
}
