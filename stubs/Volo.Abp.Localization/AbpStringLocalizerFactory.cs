// Stand-in for ABP's string localizer factory (Volo.Abp.Localization, not served here): looks a text
// up in the resource for the current UI culture, then its default culture, then its base resources;
// a missing text returns its key, and arguments are formatted in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Localization;

public class AbpStringLocalizerFactory : IStringLocalizerFactory, ISingletonDependency
{
    private readonly AbpLocalizationOptions _options;

    public AbpStringLocalizerFactory(IOptions<AbpLocalizationOptions> options)
    {
        _options = options.Value;
    }

    public IStringLocalizer Create(Type resourceSource)
    {
        return new Localizer(this, resourceSource);
    }

    public IStringLocalizer Create(string baseName, string location)
    {
        throw new NotSupportedException();
    }

    private string Find(Type resourceType, string name)
    {
        if (!_options.Resources.TryGetValue(resourceType, out var resource))
        {
            return null;
        }
        // Only the exact UI culture and then the default culture are tried, while ABP also tries
        // the parent culture, such as en for en-US.
        foreach (var culture in new[] { CultureInfo.CurrentUICulture.Name, resource.DefaultCultureName })
        {
            if (resource.Texts.TryGetValue(culture, out var texts) && texts.TryGetValue(name, out var value))
            {
                return value;
            }
        }
        return resource.BaseResourceTypes.Select(t => Find(t, name)).FirstOrDefault(v => v != null);
    }

    private class Localizer : IStringLocalizer
    {
        private readonly AbpStringLocalizerFactory _factory;
        private readonly Type _resourceType;

        public Localizer(AbpStringLocalizerFactory factory, Type resourceType)
        {
            _factory = factory;
            _resourceType = resourceType;
        }

        public LocalizedString this[string name]
        {
            get
            {
                var value = _factory.Find(_resourceType, name);
                return new LocalizedString(name, value ?? name, value == null);
            }
        }

        public LocalizedString this[string name, params object[] arguments]
        {
            get
            {
                var text = this[name];
                return new LocalizedString(name, string.Format(text.Value, arguments), text.ResourceNotFound);
            }
        }

        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures)
        {
            // This stub throws, while ABP's localizer lists its texts.
            throw new NotSupportedException();
        }
    }
}
