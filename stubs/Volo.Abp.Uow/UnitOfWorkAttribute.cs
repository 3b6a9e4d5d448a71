// Stand-in for the package Volo.Abp.Uow, which no registry here serves. The services that carry
// this mark save all their changes in one SaveChanges call, so they commit together or not at all.
using System;

namespace Volo.Abp.Uow;

/// <summary>
/// Marks a method whose changes make one unit of work.
/// </summary>
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class | AttributeTargets.Interface)]
public class UnitOfWorkAttribute : Attribute
{
}
