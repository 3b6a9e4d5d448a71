using Volo.Abp.Modularity;

namespace QuaviNia.XTime.ScheduledTask;

/// <summary>
/// Shared domain types of the module: the enums and the localization resource.
/// </summary>
public class ScheduledTaskDomainSharedModule : AbpModule
{
}
