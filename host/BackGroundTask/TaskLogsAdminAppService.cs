/*
 * Pages the run log that TaskLogsJobListener writes, filtered by task and by a date range, and
 * applies each filter only when its value is given.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.Permissions;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask;

/// <summary>
/// The log of the tasks' runs.
/// </summary>
[Route("api/scheduled-task/task-logs")]
[Authorize(ScheduledTaskAdminPermissions.TaskLogs.Default)]
public class TaskLogsAdminAppService : ScheduledTaskAppService, ITaskLogsAdminAppService
{
    private readonly ScheduledTaskDbContext _dbContext;

    public TaskLogsAdminAppService(ScheduledTaskDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    /// <summary>
    /// Runs of the task, from StartDate through the whole of EndDate, newest first.
    /// </summary>
    [HttpGet]
    public Task<PagedResultDto<TaskLogsPageResponseDto>> GetTaskLogsPageAsync([FromQuery] TaskLogsPageRequestDto input)
    {
        var query = _dbContext.TasksLogs.AsQueryable();
        if (input.TaskId.HasValue)
        {
            query = query.Where(l => l.TasksId == input.TaskId);
        }

        // StartDate is compared as given, time of day included, so a start at 08:00 leaves out
        // that day's earlier runs.
        if (input.StartDate.HasValue)
        {
            query = query.Where(l => l.ExecuteTime >= input.StartDate);
        }

        if (input.EndDate.HasValue)
        {
            // The bound is midnight at the start of the day after EndDate, used with a strict
            // less-than, so an EndDate of any time, say 15:30, still takes in all of that day's
            // runs and none of the next day's.
            var end = input.EndDate.Value.Date.AddDays(1);
            query = query.Where(l => l.ExecuteTime < end);
        }

        // Newest runs come first, so page 1 holds the most recent ones.
        return ToPageAsync<TasksLogs, TaskLogsPageResponseDto>(query.OrderByDescending(l => l.ExecuteTime), input);
    }
}
