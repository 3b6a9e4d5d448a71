using Quartz;
using System;
using System.ComponentModel;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;

/// <summary>
/// Carries everything needed to build a Quartz job and trigger in one request, including the target
/// assembly and class.
/// </summary>
[Serializable]
public class CreateTaskScheduleRequestDto : EntityDto<Guid>

{
    /// <summary>
    ///  任务名称
    /// </summary>
    [DisplayName("TasksTitle")]
    public string Title { get; set; }

    /// <summary>
    /// 任务分组
    /// </summary>
    [DisplayName("TasksGroupId")]
    public Guid GroupId { get; set; }

    /// <summary>
    /// cron表达式
    /// </summary>
    [DisplayName("TasksCron")]
    public string Cron { get; set; }

    /// <summary>
    /// 开始时间
    /// </summary>
    [DisplayName("TasksBeginTime")]
    public DateTime? BeginTime { get; set; }


    /// <summary>
    /// 结束时间
    /// </summary>
    [DisplayName("TasksEndTime")]
    public DateTime? EndTime { get; set; }
    /// <summary>
    /// 程序集名称
    /// </summary>
    public string? AssemblyName { get; set; }
    /// <summary>
    /// 类名称
    /// </summary>
    public string? ClassName { get; set; }
    /// <summary>
    /// Decides whether Cron or RepeatCount with IntervalSecond drives the schedule.
    /// </summary>
    public TriggerType TriggerType { get; set; }

    /// <summary>
    /// 共执行次数
    /// </summary>
    [DisplayName("TasksRepeatCount")]
    public int RepeatCount { get; set; }

    /// <summary>
    /// 运行间隔
    /// </summary>
    [DisplayName("TasksIntervalSecond")]
    public int IntervalSecond { get; set; }

    /// <summary>
    /// 任务执行参数
    /// </summary>
    [DisplayName("TasksJobParams")]
    public string JobParams { get; set; }




}
