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
    /// Counts what the query matches and answers the page that PageIndex (from 1) and PageSize select.
    /// </summary>
    protected static async Task<PagedResultDto<TDto>> ToPageAsync<TEntity, TDto>(IQueryable<TEntity> query, PagingBase input)
    {
        var totalCount = await query.LongCountAsync();
        var items = await query.Skip((input.PageIndex - 1) * input.PageSize).Take(input.PageSize).ToListAsync();
        return new PagedResultDto<TDto>(totalCount, items.Adapt<List<TDto>>());
    }
}
