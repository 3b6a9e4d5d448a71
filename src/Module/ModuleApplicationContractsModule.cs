using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Module;

/// <summary>
/// The Module module's application contracts; that module is not in this repository, so it is empty here.
/// </summary>
public class ModuleApplicationContractsModule : AbpModule
{
}
