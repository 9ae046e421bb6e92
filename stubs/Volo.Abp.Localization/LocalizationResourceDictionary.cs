// Stand-in for ABP's LocalizationResourceDictionary (Volo.Abp.Localization, not served here).
using System;
using System.Collections.Generic;

namespace Volo.Abp.Localization;

public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
{
    public LocalizationResource Add<TResource>(string defaultCultureName)
    {
        var resource = new LocalizationResource(typeof(TResource), defaultCultureName);
        Add(typeof(TResource), resource);
        return resource;
    }

    public LocalizationResource Get<TResource>()
    {
        // An unknown type throws KeyNotFoundException here, where ABP throws AbpException.
        return this[typeof(TResource)];
    }
}
