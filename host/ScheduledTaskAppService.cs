using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Mapster;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;

namespace QuaviNia.XTime.ScheduledTask;

/// <summary>
/// Base of the module's application services, which are also its API controllers.
/// </summary>
[ApiController]
public abstract class ScheduledTaskAppService : ControllerBase, ITransientDependency
{
    /// <summary>
    /// The signed-in user's id, or null when the call has none.
    /// </summary>
    protected Guid? CurrentUserId =>
        Guid.TryParse(User?.FindFirstValue(ClaimTypes.NameIdentifier), out var id) ? id : null;

    /// <summary>
    /// Counts what the query matches and answers the page that PageIndex (from 1) and PageSize select;
    /// fill completes each item from its entity.
    /// </summary>
    protected static async Task<PagedResultDto<TDto>> ToPageAsync<TEntity, TDto>(IQueryable<TEntity> query, PagingBase input,
        Func<TEntity, TDto, Task> fill = null)
    {
        var totalCount = await query.LongCountAsync();
        var items = new List<TDto>();
        foreach (var entity in await query.Skip((input.PageIndex - 1) * input.PageSize).Take(input.PageSize).ToListAsync())
        {
            var item = entity.Adapt<TDto>();
            if (fill != null)
            {
                await fill(entity, item);
            }

            items.Add(item);
        }

        return new PagedResultDto<TDto>(totalCount, items);
    }
}
