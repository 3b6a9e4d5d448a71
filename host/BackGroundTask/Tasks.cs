using System;
using Mapster;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask;

/// <summary>
/// A tenant's task: which job runs, in which group, on which trigger. Its status is never stored:
/// it is Quartz's live trigger state.
/// </summary>
public class Tasks
{
    public Guid Id { get; set; }

    public Guid? SiteId { get; set; }

    public Guid? ChannelId { get; set; }

    public string Title { get; set; }

    public Guid GroupId { get; set; }

    public Guid JobId { get; set; }

    public string Cron { get; set; }

    public string Synopsis { get; set; }

    public DateTime? BeginTime { get; set; }

    public DateTime? EndTime { get; set; }

    public TriggerType TriggerType { get; set; }

    public int RepeatCount { get; set; }

    public int IntervalSecond { get; set; }

    public string JobParams { get; set; }

    public int Sort { get; set; }

    public DateTime CreationTime { get; set; }

    public Guid? CreatorId { get; set; }

    public DateTime? LastModificationTime { get; set; }

    public Guid? LastModifierId { get; set; }

    /// <summary>
    /// The request that schedules this task to run the job's class.
    /// </summary>
    public CreateTaskScheduleRequestDto ToScheduleRequest(Jobs job)
    {
        var request = this.Adapt<CreateTaskScheduleRequestDto>();
        request.AssemblyName = job.AssemblyName;
        request.ClassName = job.ClassName;
        return request;
    }
}
