using System;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask;

/// <summary>
/// One run of a task: when it ran and the job's result or error.
/// </summary>
public class TasksLogs
{
    public Guid Id { get; set; }

    public Guid TasksId { get; set; }

    public string Title { get; set; }

    public DateTime ExecuteTime { get; set; }

    public string ExecuteResult { get; set; }
}
