/*
 * Declares the application contracts module and the remote service names.
 */
using Volo.Abp.Application;
using Volo.Abp.Authorization;
using Volo.Abp.Modularity;
using QuaviNia.XTime.Module;

namespace QuaviNia.XTime.ScheduledTask;
/// <summary>
/// DependsOn makes ABP load the listed modules before this one.
/// </summary>
[DependsOn(
    typeof(ScheduledTaskDomainSharedModule),
    typeof(AbpDddApplicationContractsModule),
    typeof(AbpAuthorizationModule),
    typeof(ModuleApplicationContractsModule)
)]
public class ScheduledTaskApplicationContractsModule : AbpModule
{
}
public class ScheduledTaskRemoteServiceConsts
{
    public const string RemoteServiceName = "ScheduledTask";
    /// <summary>
    /// Has the same value as RemoteServiceName.
    /// </summary>
    public const string ModuleName = "ScheduledTask";
}
