// Stand-in for the package Volo.Abp.Authorization, which no registry here serves: it makes each
// defined permission an ASP.NET Core policy. Grants stand in for the permission-management module:
// the role "admin" holds every permission, other users none.
using System;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Authorization;

/// <summary>
/// Collects the permission definition providers of all modules and turns their permissions into policies.
/// </summary>
public class AbpAuthorizationModule : AbpModule
{
    /// <summary>
    /// The claim that carries the signed-in user's tenant; a user without it is on the host side.
    /// </summary>
    public const string TenantIdClaimType = "tenantid";

    public override void PostConfigureServices(ServiceConfigurationContext context)
    {
        var definitions = new PermissionDefinitionContext();
        foreach (var providerType in context.Services.Where(s => !s.IsKeyedService).Select(s => s.ImplementationType)
                     .Where(t => t is { IsAbstract: false } && t.IsSubclassOf(typeof(PermissionDefinitionProvider))).Distinct())
        {
            ((PermissionDefinitionProvider)Activator.CreateInstance(providerType)!).Define(definitions);
        }

        context.Services.AddSingleton<IAuthorizationHandler, PermissionRequirementHandler>();
        context.Services.AddAuthorization(options =>
        {
            foreach (var permission in definitions.GetPermissions())
            {
                options.AddPolicy(permission.Name, policy => policy.AddRequirements(new PermissionRequirement(permission)));
            }
        });
    }
}

/// <summary>
/// The requirement of a policy made from one permission.
/// </summary>
public class PermissionRequirement : IAuthorizationRequirement
{
    public PermissionDefinition Permission { get; }

    public PermissionRequirement(PermissionDefinition permission)
    {
        Permission = permission;
    }
}

/// <summary>
/// Grants a permission when it is enabled, its sides hold the caller's side and the caller holds it.
/// </summary>
public class PermissionRequirementHandler : AuthorizationHandler<PermissionRequirement>
{
    protected override Task HandleRequirementAsync(AuthorizationHandlerContext context, PermissionRequirement requirement)
    {
        var side = string.IsNullOrEmpty(context.User.FindFirstValue(AbpAuthorizationModule.TenantIdClaimType))
            ? MultiTenancySides.Host
            : MultiTenancySides.Tenant;
        var permission = requirement.Permission;
        if (permission.IsEnabled && permission.MultiTenancySide.HasFlag(side) && context.User.IsInRole("admin"))
        {
            context.Succeed(requirement);
        }

        return Task.CompletedTask;
    }
}
