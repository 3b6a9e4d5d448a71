// Stand-in for the package Volo.Abp.Authorization, which no registry here serves: the permission
// definitions that the modules' providers declare.
using System.Collections.Generic;
using System.Linq;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Authorization.Permissions;

/// <summary>
/// Declares a module's permissions; AbpAuthorizationModule finds every registered provider and runs
/// Define once.
/// </summary>
public abstract class PermissionDefinitionProvider : ITransientDependency
{
    public abstract void Define(IPermissionDefinitionContext context);
}

/// <summary>
/// Where providers add their permission groups.
/// </summary>
public interface IPermissionDefinitionContext
{
    PermissionGroupDefinition AddGroup(string name, LocalizableString displayName = null);
}

/// <summary>
/// Every group that the providers defined, and the permissions in them by name.
/// </summary>
public class PermissionDefinitionContext : IPermissionDefinitionContext
{
    public List<PermissionGroupDefinition> Groups { get; } = new();

    public PermissionGroupDefinition AddGroup(string name, LocalizableString displayName = null)
    {
        var group = new PermissionGroupDefinition(name, displayName);
        Groups.Add(group);
        return group;
    }

    public IEnumerable<PermissionDefinition> GetPermissions()
    {
        return Groups.SelectMany(g => g.Permissions).SelectMany(p => p.WithChildren());
    }
}

/// <summary>
/// A named group of permissions.
/// </summary>
public class PermissionGroupDefinition
{
    public string Name { get; }

    public LocalizableString DisplayName { get; }

    public List<PermissionDefinition> Permissions { get; } = new();

    public PermissionGroupDefinition(string name, LocalizableString displayName)
    {
        Name = name;
        DisplayName = displayName;
    }

    public PermissionDefinition AddPermission(string name, LocalizableString displayName = null,
        MultiTenancySides multiTenancySide = MultiTenancySides.Both, bool isEnabled = true)
    {
        var permission = new PermissionDefinition(name, displayName, multiTenancySide, isEnabled);
        Permissions.Add(permission);
        return permission;
    }
}

/// <summary>
/// One permission: granted only while enabled and only on the sides it names.
/// </summary>
public class PermissionDefinition
{
    public string Name { get; }

    public LocalizableString DisplayName { get; }

    public MultiTenancySides MultiTenancySide { get; }

    public bool IsEnabled { get; }

    public List<PermissionDefinition> Children { get; } = new();

    public PermissionDefinition(string name, LocalizableString displayName, MultiTenancySides multiTenancySide, bool isEnabled)
    {
        Name = name;
        DisplayName = displayName;
        MultiTenancySide = multiTenancySide;
        IsEnabled = isEnabled;
    }

    public PermissionDefinition AddChild(string name, LocalizableString displayName = null,
        MultiTenancySides multiTenancySide = MultiTenancySides.Both, bool isEnabled = true)
    {
        var child = new PermissionDefinition(name, displayName, multiTenancySide, isEnabled);
        Children.Add(child);
        return child;
    }

    public IEnumerable<PermissionDefinition> WithChildren()
    {
        return Children.SelectMany(c => c.WithChildren()).Prepend(this);
    }
}
