/*
 * Declares the tenant-side permission tree for the scheduled task admin area, along with the
 * string constants that name it. Define registers one group holding three parent permissions, for
 * task groups, tasks and task logs, each with create, update and delete children, plus a jobs
 * permission with no children. Every name comes from the constants class, so checks elsewhere can
 * use the same strings.
 */
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Localization;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.ScheduledTask.Localization;

namespace QuaviNia.XTime.ScheduledTask.Permissions;
/// <summary>
/// 权限定义
/// </summary>
public class ScheduledTaskAdminPermissionDefinitionProvider : PermissionDefinitionProvider
{
    public override void Define(IPermissionDefinitionContext context)
    {
        var group = context.AddGroup(ScheduledTaskAdminPermissions.GroupName, L("Permission:ScheduledTask"));

        // MultiTenancySides.Tenant makes these permissions available to tenants but not to the
        // host, and the children use the same side.
        var taskGroups=group.AddPermission(ScheduledTaskAdminPermissions.TaskGroups.Default, L("Permission:TaskGroups"), MultiTenancySides.Tenant);
        // Each child's name extends its parent's name with a suffix, for example
        // ScheduledTask.Admin.TaskGroups plus .Create. Passing isEnabled as true registers the
        // child as enabled.
        taskGroups.AddChild(ScheduledTaskAdminPermissions.TaskGroups.Create, L("Permission:Create"), MultiTenancySides.Tenant,isEnabled:true);
        taskGroups.AddChild(ScheduledTaskAdminPermissions.TaskGroups.Update, L("Permission:Update"), MultiTenancySides.Tenant, isEnabled: true);
        taskGroups.AddChild(ScheduledTaskAdminPermissions.TaskGroups.Delete, L("Permission:Delete"), MultiTenancySides.Tenant, isEnabled: true);

        var tasks = group.AddPermission(ScheduledTaskAdminPermissions.Tasks.Default, L("Permission:Tasks"), MultiTenancySides.Tenant);
        tasks.AddChild(ScheduledTaskAdminPermissions.Tasks.Create, L("Permission:Create"), MultiTenancySides.Tenant, isEnabled: true);
        tasks.AddChild(ScheduledTaskAdminPermissions.Tasks.Update, L("Permission:Update"), MultiTenancySides.Tenant, isEnabled: true);
        tasks.AddChild(ScheduledTaskAdminPermissions.Tasks.Delete, L("Permission:Delete"), MultiTenancySides.Tenant, isEnabled: true);

        var taskLogs = group.AddPermission(ScheduledTaskAdminPermissions.TaskLogs.Default, L("Permission:TaskLogs"), MultiTenancySides.Tenant);
        taskLogs.AddChild(ScheduledTaskAdminPermissions.TaskLogs.Create, L("Permission:Create"), MultiTenancySides.Tenant, isEnabled: true);
        taskLogs.AddChild(ScheduledTaskAdminPermissions.TaskLogs.Update, L("Permission:Update"), MultiTenancySides.Tenant, isEnabled: true);
        taskLogs.AddChild(ScheduledTaskAdminPermissions.TaskLogs.Delete, L("Permission:Delete"), MultiTenancySides.Tenant, isEnabled: true);

        // Tenants get only a default jobs permission; creating, updating and deleting jobs are
        // declared by the host provider instead.
        group.AddPermission(ScheduledTaskAdminPermissions.Jobs.Default, L("Permission:Jobs"), MultiTenancySides.Tenant);
    }

    /// <summary>
    /// Wraps a key as a localizable string resolved against ScheduledTaskResource, so display names
    /// follow that resource's translations.
    /// </summary>
    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<ScheduledTaskResource>(name);
    }
}
/// <summary>
/// 权限常量
/// </summary>
public class ScheduledTaskAdminPermissions
{
    /// <summary>
    /// Prefix shared by every constant below.
    /// </summary>
    public const string GroupName = "ScheduledTask.Admin";
    /// <summary>
    /// 获取所有权限
    /// </summary>
    /// <returns></returns>
    public static string[] GetAll()
    {
        // Reflection collects every public constant of this class and its nested classes:
        // GroupName plus 4, 4, 4 and 1 names, which makes 14 strings in all.
        return Volo.Abp.Reflection.ReflectionHelper.GetPublicConstantsRecursively(typeof(ScheduledTaskAdminPermissions));
    }
    public class TaskGroups
    {
        public const string Default = "ScheduledTask.Admin.TaskGroups";
        public const string Update = "ScheduledTask.Admin.TaskGroups.Update";
        public const string Create = "ScheduledTask.Admin.TaskGroups.Create";
        public const string Delete = "ScheduledTask.Admin.TaskGroups.Delete";
    }
    public class Tasks
    {
        public const string Default = "ScheduledTask.Admin.Tasks";
        public const string Update = "ScheduledTask.Admin.Tasks.Update";
        public const string Create = "ScheduledTask.Admin.Tasks.Create";
        public const string Delete = "ScheduledTask.Admin.Tasks.Delete";
    }
    public class TaskLogs
    {
        public const string Default = "ScheduledTask.Admin.TaskLogs";
        public const string Update = "ScheduledTask.Admin.TaskLogs.Update";
        public const string Create = "ScheduledTask.Admin.TaskLogs.Create";
        public const string Delete = "ScheduledTask.Admin.TaskLogs.Delete";
    }
    /// <summary>
    /// Holds only a default name, matching the single jobs permission that Define adds.
    /// </summary>
    public class Jobs
    {
        public const string Default = "ScheduledTask.Admin.Jobs";
    }
}
