/*
 * Serves a keyword page and create, read, update and delete over task groups, working directly on
 * the DbContext and mapping between entity and DTOs with Mapster. Every call by id goes through
 * FindAsync, so an unknown id throws KeyNotFoundException, which the host's middleware answers
 * with 404. Each write is saved at once with SaveChangesAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mapster;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.Permissions;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask;

/// <summary>
/// A tenant's task groups.
/// </summary>
[Route("api/scheduled-task/task-groups")]
[Authorize(ScheduledTaskAdminPermissions.TaskGroups.Default)]
public class TaskGroupsAdminAppService : ScheduledTaskAppService, ITaskGroupsAdminAppService
{
    private readonly ScheduledTaskDbContext _dbContext;

    public TaskGroupsAdminAppService(ScheduledTaskDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    /// <summary>
    /// Groups whose Title or Code holds the keyword, ordered by Sort.
    /// </summary>
    [HttpGet]
    public Task<PagedResultDto<TaskGroupsPageResponseDto>> GetPageAsync([FromQuery] TaskGroupsPageRequestDto input)
    {
        // A null or empty keyword leaves every group in; otherwise a group matches when its Title
        // or its Code contains the keyword, so keyword ab01 finds a group whose Code is ab01 even
        // when its Title lacks it.
        var query = _dbContext.TaskGroups.AsQueryable();
        if (!string.IsNullOrEmpty(input.Keyword))
        {
            query = query.Where(g => g.Title.Contains(input.Keyword) || g.Code.Contains(input.Keyword));
        }

        return ToPageAsync<TaskGroups, TaskGroupsPageResponseDto>(query.OrderBy(g => g.Sort), input);
    }

    [HttpPost]
    [Authorize(ScheduledTaskAdminPermissions.TaskGroups.Create)]
    public async Task<TaskGroupsCreateResponseDto> InsertAsync(TaskGroupsCreateRequestDto input)
    {
        var group = input.Adapt<TaskGroups>();
        _dbContext.TaskGroups.Add(group);
        await _dbContext.SaveChangesAsync();
        return group.Adapt<TaskGroupsCreateResponseDto>();
    }

    [HttpPut("{id}")]
    [Authorize(ScheduledTaskAdminPermissions.TaskGroups.Update)]
    public async Task<TaskGroupsCreateResponseDto> UpdateAsync(Guid id, TaskGroupsUpdateRequestDto input)
    {
        var group = await FindAsync(id);
        // Copies the request's fields onto the tracked entity, so SaveChangesAsync writes only the
        // columns that changed.
        input.Adapt(group);
        await _dbContext.SaveChangesAsync();
        return group.Adapt<TaskGroupsCreateResponseDto>();
    }

    [HttpGet("{id}")]
    public async Task<TaskGroupsDto> SelectAsync(Guid id)
    {
        return (await FindAsync(id)).Adapt<TaskGroupsDto>();
    }

    [HttpDelete("{id}")]
    [Authorize(ScheduledTaskAdminPermissions.TaskGroups.Delete)]
    public async Task DeleteAsync(Guid id)
    {
        // Removes the row itself, not a deleted mark as jobs get; tasks still holding this GroupId
        // then show a null group title on the tasks page.
        _dbContext.TaskGroups.Remove(await FindAsync(id));
        await _dbContext.SaveChangesAsync();
    }

    private async Task<TaskGroups> FindAsync(Guid id)
    {
        // DbSet.FindAsync looks at entities the context already tracks before it queries; a null
        // result becomes KeyNotFoundException, answered as 404.
        return await _dbContext.TaskGroups.FindAsync(id) ?? throw new KeyNotFoundException();
    }
}
