// Stand-in for the package Volo.Abp.MultiTenancy, which no registry here serves.
using System;

namespace Volo.Abp.MultiTenancy;

/// <summary>
/// The sides a permission is granted on: a tenant's users, the host's, or both.
/// </summary>
[Flags]
public enum MultiTenancySides
{
    Tenant = 1,
    Host = 2,
    Both = Tenant | Host
}
