// Stand-in for the package Volo.Abp.Ddd.Application.Contracts, which no registry here serves:
// the marker of application services.
namespace Volo.Abp.Application.Services;

/// <summary>
/// Marks the contract of an application service.
/// </summary>
public interface IApplicationService
{
}
