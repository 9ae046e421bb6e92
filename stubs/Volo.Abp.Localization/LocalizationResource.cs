// Stand-in for ABP's LocalizationResource (Volo.Abp.Localization, not served here): texts by culture
// from embedded ABP-style JSON files ({"culture": ..., "texts": {...}}) and the base resource types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Volo.Abp.Localization;

public class LocalizationResource
{
    public Type ResourceType { get; }

    public string DefaultCultureName { get; }

    public List<Type> BaseResourceTypes { get; } = new();

    public Dictionary<string, Dictionary<string, string>> Texts { get; } = new();

    public LocalizationResource(Type resourceType, string defaultCultureName)
    {
        ResourceType = resourceType;
        DefaultCultureName = defaultCultureName;
    }

    public LocalizationResource AddBaseTypes(params Type[] types)
    {
        BaseResourceTypes.AddRange(types);
        return this;
    }

    /// <summary>
    /// Reads the JSON files embedded in the resource type's assembly under the given folder.
    /// </summary>
    public LocalizationResource AddVirtualJson(string virtualPath)
    {
        var assembly = ResourceType.Assembly;
        var folder = virtualPath.Replace('/', '.') + ".";
        foreach (var name in assembly.GetManifestResourceNames().Where(n => n.Contains(folder) && n.EndsWith(".json")))
        {
            using var stream = assembly.GetManifestResourceStream(name);
            var file = JsonDocument.Parse(stream!).RootElement;
            Texts[file.GetProperty("culture").GetString()!] =
                file.GetProperty("texts").Deserialize<Dictionary<string, string>>();
        }
        return this;
    }
}
