/*
 * Keeps each tenant task in two places: a row in the Tasks table and a Quartz schedule reached
 * through ISchedulersAdminAppService under the task's Id and GroupId. Insert and update build the
 * schedule before saving, so a schedule that cannot be built leaves the table unchanged. Reads
 * take the task's status from the scheduler every time. An unknown task or job id throws
 * KeyNotFoundException and a scheduler error propagates; the host answers these with 404 or 400.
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
using QuaviNia.XTime.ScheduledTask.Quartz;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask;

/// <summary>
/// A tenant's stored tasks, each scheduled on Quartz under its id and group id.
/// </summary>
[Route("api/scheduled-task/tasks")]
[Authorize(ScheduledTaskAdminPermissions.Tasks.Default)]
public class TasksAdminAppService : ScheduledTaskAppService, ITasksAdminAppService
{
    private readonly ScheduledTaskDbContext _dbContext;
    private readonly ISchedulersAdminAppService _schedulers;

    public TasksAdminAppService(ScheduledTaskDbContext dbContext, ISchedulersAdminAppService schedulers)
    {
        _dbContext = dbContext;
        _schedulers = schedulers;
    }

    /// <summary>
    /// Tasks by keyword on Title, group and channel, ordered by Sort, each with its status and group.
    /// </summary>
    [HttpGet]
    public Task<PagedResultDto<TasksPageResponseDto>> GetTaskPageAsync([FromQuery] TasksPageRequestDto input)
    {
        // Each filter applies only when given: an empty keyword, or a null group or channel id,
        // leaves that condition out.
        var query = _dbContext.Tasks.AsQueryable();
        if (!string.IsNullOrEmpty(input.Keyword))
        {
            query = query.Where(t => t.Title.Contains(input.Keyword));
        }

        if (input.GroupId.HasValue)
        {
            query = query.Where(t => t.GroupId == input.GroupId);
        }

        if (input.ChannelId.HasValue)
        {
            query = query.Where(t => t.ChannelId == input.ChannelId);
        }

        // The fill step runs once for each item on the page and adds a scheduler status call and a
        // group lookup per item, so a page of 10 makes 20 further awaited calls.
        return ToPageAsync<Tasks, TasksPageResponseDto>(query.OrderBy(t => t.Sort), input, async (task, item) =>
        {
            item.Status = await _schedulers.GetTaskStatus(task.Id, task.GroupId);
            // FindAsync yields null for a group that no longer exists; the Title is then null
            // while Id keeps the stored GroupId.
            item.Group = new TasksDtoGroup { Id = task.GroupId, Title = (await _dbContext.TaskGroups.FindAsync(task.GroupId))?.Title };
        });
    }

    [HttpPost("{id}/execute")]
    [Authorize(ScheduledTaskAdminPermissions.Tasks.Update)]
    public async Task ExecuteJobAsync(Guid id)
    {
        // An id that is not in the table fails with 404 before the scheduler is called; the run
        // itself goes through the scheduler under the task's keys.
        var task = await FindAsync(id);
        await _schedulers.ExecuteJobAsync(task.Id, task.GroupId);
    }

    [HttpGet("{id}")]
    public async Task<TasksDto> GetTaskAsync(Guid id)
    {
        var task = (await FindAsync(id)).Adapt<TasksDto>();
        // Status is not a stored column, so it is read from the scheduler with the mapped DTO's Id
        // and GroupId.
        task.Status = await _schedulers.GetTaskStatus(task.Id, task.GroupId);
        return task;
    }

    /// <summary>
    /// Stores the task once its schedule is built.
    /// </summary>
    [HttpPost]
    [Authorize(ScheduledTaskAdminPermissions.Tasks.Create)]
    public async Task<TasksCreateResponseDto> InsertTaskAsync(TasksCreateRequestDto input)
    {
        var task = input.Adapt<Tasks>();
        // The Id is made here rather than on save because the schedule below is created under it
        // before the row exists.
        task.Id = Guid.NewGuid();
        task.CreationTime = DateTime.Now;
        task.CreatorId = CurrentUserId;
        // GetJobAsync first rejects an unknown or soft-deleted job; the schedule is then built
        // from the job's assembly and class, and if that throws, the task is never added.
        await _schedulers.CreateTaskScheduleAsync(task.ToScheduleRequest(await _dbContext.GetJobAsync(task.JobId)));
        _dbContext.Tasks.Add(task);
        await _dbContext.SaveChangesAsync();
        return await ToResponseAsync(task);
    }

    /// <summary>
    /// Stores the change and schedules the task anew; when the new schedule cannot be built, the old one stays.
    /// </summary>
    [HttpPut("{id}")]
    [Authorize(ScheduledTaskAdminPermissions.Tasks.Update)]
    public async Task<TasksCreateResponseDto> UpdateTaskAsync(Guid id, TasksUpdateRequestDto input)
    {
        var task = await FindAsync(id);
        var job = await _dbContext.GetJobAsync(task.JobId);
        // The old schedule request is taken before the input is applied, since Adapt overwrites
        // the task's fields; both requests use the job read here by the task's JobId.
        var oldSchedule = task.ToScheduleRequest(job);
        input.Adapt(task);
        task.LastModificationTime = DateTime.Now;
        task.LastModifierId = CurrentUserId;
        // The old schedule is removed first so that the new one, under the same task id, can take
        // its place.
        await _schedulers.DeleteTaskScheduleAsync(oldSchedule.Id, oldSchedule.GroupId);
        try
        {
            await _schedulers.CreateTaskScheduleAsync(task.ToScheduleRequest(job));
        }
        catch
        {
            // Restores the previous schedule and rethrows; SaveChangesAsync is skipped, so the
            // stored row keeps its old values.
            await _schedulers.CreateTaskScheduleAsync(oldSchedule);
            throw;
        }

        await _dbContext.SaveChangesAsync();
        return await ToResponseAsync(task);
    }

    [HttpPost("{id}/pause")]
    [Authorize(ScheduledTaskAdminPermissions.Tasks.Update)]
    public async Task PauseTaskAsync(Guid id)
    {
        var task = await FindAsync(id);
        // Pausing and resuming change only the Quartz trigger; the row stays as it is, and the new
        // state shows in the status that reads return.
        await _schedulers.PauseTaskScheduleAsync(task.Id, task.GroupId);
    }

    [HttpDelete("{id}")]
    [Authorize(ScheduledTaskAdminPermissions.Tasks.Delete)]
    public async Task DeleteTaskAsync(Guid id)
    {
        var task = await FindAsync(id);
        // The schedule is removed before the row, so a scheduler failure leaves the task stored
        // and still listed.
        await _schedulers.DeleteTaskScheduleAsync(task.Id, task.GroupId);
        _dbContext.Tasks.Remove(task);
        await _dbContext.SaveChangesAsync();
    }

    [HttpPost("{id}/resume")]
    [Authorize(ScheduledTaskAdminPermissions.Tasks.Update)]
    public async Task ResumeTaskAsync(Guid id)
    {
        var task = await FindAsync(id);
        await _schedulers.ResumeTaskScheduleAsync(task.Id, task.GroupId);
    }

    private async Task<TasksCreateResponseDto> ToResponseAsync(Tasks task)
    {
        var response = task.Adapt<TasksCreateResponseDto>();
        // The status is read after the scheduler call and the save, so the response shows the
        // trigger's current state.
        response.Status = await _schedulers.GetTaskStatus(task.Id, task.GroupId);
        return response;
    }

    private async Task<Tasks> FindAsync(Guid id)
    {
        // A null from FindAsync becomes KeyNotFoundException, which the host answers with 404.
        return await _dbContext.Tasks.FindAsync(id) ?? throw new KeyNotFoundException();
    }
}
