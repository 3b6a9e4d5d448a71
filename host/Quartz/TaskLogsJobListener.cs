/*
 * Quartz calls JobWasExecuted after each run of a job it holds. The listener opens a fresh service
 * scope for each call because the DbContext is a scoped service, then adds one TasksLogs row and
 * saves it. The other two callbacks do nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Quartz;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;

namespace QuaviNia.XTime.ScheduledTask.Quartz;

/// <summary>
/// Writes one TasksLogs row for every run: the job's Result, or the message of what it threw.
/// </summary>
public class TaskLogsJobListener : IJobListener
{
    private readonly IServiceScopeFactory _serviceScopeFactory;

    public TaskLogsJobListener(IServiceScopeFactory serviceScopeFactory)
    {
        _serviceScopeFactory = serviceScopeFactory;
    }

    /// <summary>
    /// Quartz tells listeners apart by this name.
    /// </summary>
    public string Name => nameof(TaskLogsJobListener);

    public Task JobToBeExecuted(IJobExecutionContext context, CancellationToken cancellationToken = default)
    {
        return Task.CompletedTask;
    }

    public Task JobExecutionVetoed(IJobExecutionContext context, CancellationToken cancellationToken = default)
    {
        return Task.CompletedTask;
    }

    public async Task JobWasExecuted(IJobExecutionContext context, JobExecutionException jobException,
        CancellationToken cancellationToken = default)
    {
        // The scope, and the DbContext it made, is disposed when the method returns, after the
        // save.
        using var scope = _serviceScopeFactory.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<ScheduledTaskDbContext>();
        // TasksId comes from the job key's name, which must parse as a Guid or Guid.Parse throws;
        // the UTC fire time is stored as server local time; a failed run stores its innermost
        // exception's message instead of the job's Result.
        dbContext.TasksLogs.Add(new TasksLogs
        {
            TasksId = Guid.Parse(context.JobDetail.Key.Name),
            Title = context.JobDetail.Description,
            ExecuteTime = context.FireTimeUtc.LocalDateTime,
            ExecuteResult = jobException == null ? context.Result?.ToString() : jobException.GetBaseException().Message
        });
        await dbContext.SaveChangesAsync(cancellationToken);
    }
}
