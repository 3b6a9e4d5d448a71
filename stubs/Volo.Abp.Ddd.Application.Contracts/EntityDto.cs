// Stand-in for the package Volo.Abp.Ddd.Application.Contracts, which no registry here serves:
// the DTO base classes that the module's DTOs derive from.
using System;
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos;

/// <summary>
/// A DTO that carries its entity's key.
/// </summary>
[Serializable]
public abstract class EntityDto<TKey>
{
    public TKey Id { get; set; }
}

/// <summary>
/// A DTO that also carries who created and last changed the entity, and when.
/// </summary>
[Serializable]
public abstract class FullAuditedEntityDto<TKey> : EntityDto<TKey>
{
    public DateTime CreationTime { get; set; }

    public Guid? CreatorId { get; set; }

    public DateTime? LastModificationTime { get; set; }

    public Guid? LastModifierId { get; set; }
}

/// <summary>
/// One page of items and the count of all items that match.
/// </summary>
[Serializable]
public class PagedResultDto<T>
{
    public long TotalCount { get; set; }

    public IReadOnlyList<T> Items { get; set; } = Array.Empty<T>();

    public PagedResultDto()
    {
    }

    public PagedResultDto(long totalCount, IReadOnlyList<T> items)
    {
        TotalCount = totalCount;
        Items = items;
    }
}
