/*
 * Declares the host-only permission tree for managing job definitions, along with the constants
 * that name it: one group holding a jobs permission and its create, update and delete children.
 */
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.ScheduledTask.Localization;

namespace QuaviNia.XTime.ScheduledTask.Permissions;
/// <summary>
/// 权限定义
/// </summary>
public class ScheduledTaskHostPermissionDefinitionProvider : PermissionDefinitionProvider
{
    public override void Define(IPermissionDefinitionContext context)
    {
        var group = context.AddGroup(ScheduledTaskHostPermissions.GroupName, L("Permission:ScheduledTask"));

        // MultiTenancySides.Host limits these permissions to the host. The admin provider's
        // ScheduledTask.Admin.Jobs is a separate, tenant-side name.
        var jobs = group.AddPermission(ScheduledTaskHostPermissions.Jobs.Default, L("Permission:Jobs"), MultiTenancySides.Host);
        jobs.AddChild(ScheduledTaskHostPermissions.Jobs.Create, L("Permission:Create"), MultiTenancySides.Host, isEnabled: true);
        jobs.AddChild(ScheduledTaskHostPermissions.Jobs.Update, L("Permission:Update"), MultiTenancySides.Host, isEnabled: true);
        jobs.AddChild(ScheduledTaskHostPermissions.Jobs.Delete, L("Permission:Delete"), MultiTenancySides.Host, isEnabled: true);
    }

    /// <summary>
    /// Same localization helper as in the admin provider, bound to ScheduledTaskResource.
    /// </summary>
    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<ScheduledTaskResource>(name);
    }
}
/// <summary>
/// 权限常量
/// </summary>
public class ScheduledTaskHostPermissions
{
    /// <summary>
    /// Differs from the admin group name, so both groups can exist in one permission context.
    /// </summary>
    public const string GroupName = "ScheduledTask.Host";
    /// <summary>
    /// 获取所有权限
    /// </summary>
    /// <returns></returns>
    public static string[] GetAll()
    {
        // Returns GroupName and the four Jobs constants, five strings in all.
        return Volo.Abp.Reflection.ReflectionHelper.GetPublicConstantsRecursively(typeof(ScheduledTaskHostPermissions));
    }
    public class Jobs
    {
        public const string Default = "ScheduledTask.Host.Jobs";
        public const string Update = "ScheduledTask.Host.Jobs.Update";
        public const string Create = "ScheduledTask.Host.Jobs.Create";
        public const string Delete = "ScheduledTask.Host.Jobs.Delete";
    }
}
