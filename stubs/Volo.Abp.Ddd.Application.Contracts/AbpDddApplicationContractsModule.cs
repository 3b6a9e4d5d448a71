// Stand-in for the package Volo.Abp.Ddd.Application.Contracts, which no registry here serves:
// the package's module.
using Volo.Abp.Modularity;

namespace Volo.Abp.Application;

/// <summary>
/// The application contracts package's module; it holds nothing to configure.
/// </summary>
public class AbpDddApplicationContractsModule : AbpModule
{
}
