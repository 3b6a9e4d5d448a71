// Stand-in for the package Volo.Abp.Localization, which no registry here serves: a text key
// within a localization resource.
using System;

namespace Volo.Abp.Localization;

/// <summary>
/// Names a text by its key and the resource that holds it.
/// </summary>
public class LocalizableString
{
    public Type ResourceType { get; }

    public string Name { get; }

    public LocalizableString(Type resourceType, string name)
    {
        ResourceType = resourceType;
        Name = name;
    }

    public static LocalizableString Create<TResource>(string name)
    {
        return new LocalizableString(typeof(TResource), name);
    }
}
