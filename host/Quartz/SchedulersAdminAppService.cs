/*
 * Exposes HTTP endpoints that drive a Quartz scheduler for stored tasks: starting it, putting it
 * on standby, building one task's schedule from its job class and trigger settings, and pausing,
 * resuming, deleting, firing or reading the state of that schedule. Every per-task call finds
 * Quartz objects through JobKeyOf and TriggerKeyOf, so a task's job and trigger share the same
 * name and group strings. StartTaskScheduleAsync rebuilds missing schedules from the database by
 * passing each task through Tasks.ToScheduleRequest into CreateTaskScheduleAsync. The scheduler is
 * fetched from the factory on each call rather than kept in a field.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Mapster;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Quartz;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.Permissions;
using Volo.Abp;

namespace QuaviNia.XTime.ScheduledTask.Quartz;

/// <summary>
/// Runs tasks on Quartz: each task is one job and one trigger, both keyed (task id, group id).
/// </summary>
[Route("api/scheduled-task/schedulers")]
[Authorize(ScheduledTaskAdminPermissions.Tasks.Default)]
public class SchedulersAdminAppService : ScheduledTaskAppService, ISchedulersAdminAppService
{
    private readonly ISchedulerFactory _schedulerFactory;
    private readonly ScheduledTaskDbContext _dbContext;
    private readonly ILogger<SchedulersAdminAppService> _logger;

    public SchedulersAdminAppService(ISchedulerFactory schedulerFactory, ScheduledTaskDbContext dbContext,
        ILogger<SchedulersAdminAppService> logger)
    {
        _schedulerFactory = schedulerFactory;
        _dbContext = dbContext;
        _logger = logger;
    }

    /// <summary>
    /// Starts the scheduler and schedules again each stored task that it does not hold, as after a restart.
    /// </summary>
    [HttpPost("start")]
    [Authorize(ScheduledTaskAdminPermissions.Tasks.Update)]
    public async Task<bool> StartTaskScheduleAsync()
    {
        var scheduler = await _schedulerFactory.GetScheduler();
        await scheduler.Start();
        // Jobs are read with the soft-delete filter ignored, so a task whose job is marked deleted
        // is still scheduled again; the inner join drops tasks whose job row does not exist.
        var stored = await _dbContext.Tasks.Join(_dbContext.Jobs.IgnoreQueryFilters(), t => t.JobId, j => j.Id,
            (task, job) => new { task, job }).ToListAsync();
        foreach (var s in stored)
        {
            // The check uses the job key only, so a task the scheduler already holds keeps its
            // current trigger and state, for example paused.
            if (await scheduler.CheckExists(JobKeyOf(s.task.Id, s.task.GroupId)))
            {
                continue;
            }

            // A SchedulerException or UserFriendlyException for one task is logged and the loop
            // moves on to the next task; any other exception ends the method.
            try
            {
                await CreateTaskScheduleAsync(s.task.ToScheduleRequest(s.job));
            }
            catch (Exception e) when (e is SchedulerException or UserFriendlyException)
            {
                _logger.LogWarning(e, "Task {TaskId} could not be scheduled again.", s.task.Id);
            }
        }

        // Start also leaves standby, so after StopTaskScheduleAsync followed by this call the
        // result is true.
        return scheduler.IsStarted && !scheduler.InStandbyMode;
    }

    /// <summary>
    /// Puts the scheduler on standby: no task runs until it is started again.
    /// </summary>
    [HttpPost("stop")]
    [Authorize(ScheduledTaskAdminPermissions.Tasks.Update)]
    public async Task StopTaskScheduleAsync()
    {
        await (await _schedulerFactory.GetScheduler()).Standby();
    }

    /// <summary>
    /// Schedules the class ClassName of the assembly AssemblyName, with JobParams in its data.
    /// </summary>
    [HttpPost]
    [Authorize(ScheduledTaskAdminPermissions.Tasks.Create)]
    public async Task CreateTaskScheduleAsync(CreateTaskScheduleRequestDto input)
    {
        // The name is assembly-qualified as "ClassName, AssemblyName"; GetType returns null when
        // no such type is found, and that case, like a type that is not an IJob, surfaces through
        // Program as a 400 with this message.
        var jobType = Type.GetType($"{input.ClassName}, {input.AssemblyName}");
        if (jobType == null || !typeof(IJob).IsAssignableFrom(jobType))
        {
            throw new UserFriendlyException($"No job class {input.ClassName} in the assembly {input.AssemblyName}.");
        }

        var job = JobBuilder.Create(jobType)
            .WithIdentity(JobKeyOf(input.Id, input.GroupId))
            .WithDescription(input.Title)
            .UsingJobData("JobParams", input.JobParams)
            .Build();
        var triggerInput = input.Adapt<CreateTriggerRequestDto>();
        // Any TriggerType other than Cron gets a simple trigger, which reads RepeatCount and
        // IntervalSecond and ignores Cron.
        var trigger = input.TriggerType == TriggerType.Cron ? CreateCronTrigger(triggerInput) : CreateSimpleTrigger(triggerInput);
        // Quartz refuses a job key it already holds with a SchedulerException, so creating the
        // same task twice answers 400 until DeleteTaskScheduleAsync removes the first schedule.
        await (await _schedulerFactory.GetScheduler()).ScheduleJob(job, trigger);
    }

    [HttpPost("{taskId}/{groupId}/pause")]
    [Authorize(ScheduledTaskAdminPermissions.Tasks.Update)]
    public async Task PauseTaskScheduleAsync(Guid taskId, Guid groupId)
    {
        await (await _schedulerFactory.GetScheduler()).PauseJob(JobKeyOf(taskId, groupId));
    }

    [HttpPost("{taskId}/{groupId}/resume")]
    [Authorize(ScheduledTaskAdminPermissions.Tasks.Update)]
    public async Task ResumeTaskScheduleAsync(Guid taskId, Guid groupId)
    {
        await (await _schedulerFactory.GetScheduler()).ResumeJob(JobKeyOf(taskId, groupId));
    }

    [HttpDelete("{taskId}/{groupId}")]
    [Authorize(ScheduledTaskAdminPermissions.Tasks.Delete)]
    public async Task DeleteTaskScheduleAsync(Guid taskId, Guid groupId)
    {
        await (await _schedulerFactory.GetScheduler()).DeleteJob(JobKeyOf(taskId, groupId));
    }

    [HttpPost("{taskId}/{groupId}/execute")]
    [Authorize(ScheduledTaskAdminPermissions.Tasks.Update)]
    public async Task ExecuteJobAsync(Guid taskId, Guid groupId)
    {
        await (await _schedulerFactory.GetScheduler()).TriggerJob(JobKeyOf(taskId, groupId));
    }

    /// <summary>
    /// The trigger's live state; None when the task has no schedule.
    /// </summary>
    [HttpGet("{taskId}/{groupId}/status")]
    public async Task<TriggerState> GetTaskStatus(Guid taskId, Guid groupId)
    {
        return await (await _schedulerFactory.GetScheduler()).GetTriggerState(TriggerKeyOf(taskId, groupId));
    }

    /// <summary>
    /// Every IntervalSecond seconds, RepeatCount runs in all (0: no limit).
    /// </summary>
    [NonAction]
    public ITrigger CreateSimpleTrigger(CreateTriggerRequestDto input)
    {
        return NewTrigger(input).WithSimpleSchedule(schedule =>
        {
            schedule.WithIntervalInSeconds(input.IntervalSecond);
            if (input.RepeatCount > 0)
            {
                // Quartz counts repeats after the first firing, so RepeatCount 3 becomes 2: one
                // first run plus two repeats, three runs in all.
                schedule.WithRepeatCount(input.RepeatCount - 1);
            }
            else
            {
                schedule.RepeatForever();
            }
        }).Build();
    }

    [NonAction]
    public ITrigger CreateCronTrigger(CreateTriggerRequestDto input)
    {
        return NewTrigger(input).WithCronSchedule(input.Cron).Build();
    }

    /// <summary>
    /// A trigger keyed like its job, from BeginTime (now when empty) to EndTime.
    /// </summary>
    private static TriggerBuilder NewTrigger(CreateTriggerRequestDto input)
    {
        return TriggerBuilder.Create()
            .WithIdentity(TriggerKeyOf(input.Id, input.GroupId))
            .StartAt(input.BeginTime ?? DateTime.Now)
            .EndAt(input.EndTime);
    }

    /// <summary>
    /// A task's job and trigger are both keyed (task id, group id).
    /// </summary>
    private static JobKey JobKeyOf(Guid taskId, Guid groupId)
    {
        // The Guids' string forms make the key, so the same pair always maps to the same Quartz
        // job.
        return new JobKey(taskId.ToString(), groupId.ToString());
    }

    private static TriggerKey TriggerKeyOf(Guid taskId, Guid groupId)
    {
        return new TriggerKey(taskId.ToString(), groupId.ToString());
    }
}
