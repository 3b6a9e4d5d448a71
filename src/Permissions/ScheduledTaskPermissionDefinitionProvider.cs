/*
 * Registers an empty top-level ScheduledTask permission group, with a constants class whose only
 * name is that group.
 */
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.ScheduledTask.Localization;

namespace QuaviNia.XTime.ScheduledTask.Permissions;
/// <summary>
/// 权限定义
/// </summary>
public class ScheduledTaskPermissionDefinitionProvider : PermissionDefinitionProvider
{
    public override void Define(IPermissionDefinitionContext context)
    {
        // Adds the group with no permissions; the admin and host providers register their own,
        // separately named groups.
        context.AddGroup(ScheduledTaskPermissions.GroupName, L("Permission:ScheduledTask"));
    }

    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<ScheduledTaskResource>(name);
    }
}
/// <summary>
/// 权限常量
/// </summary>
public class ScheduledTaskPermissions
{
    public const string GroupName = "ScheduledTask";
    /// <summary>
    /// 获取所有权限
    /// </summary>
    /// <returns></returns>
    public static string[] GetAll()
    {
        // GroupName is the only public constant here, so this returns a single string.
        return Volo.Abp.Reflection.ReflectionHelper.GetPublicConstantsRecursively(typeof(ScheduledTaskPermissions));
    }
}
