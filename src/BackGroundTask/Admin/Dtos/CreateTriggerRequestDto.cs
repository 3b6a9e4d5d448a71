/*
 * Carries the trigger settings for creating a task schedule: title, group, cron expression, an
 * optional begin and end window, trigger type, repeat count and interval in seconds. Unlike the
 * schedule request, it has no assembly name, class name or job parameters.
 */
using System;
using System.ComponentModel;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;

/// <summary>
/// Inherits a Guid Id from EntityDto alongside the fields below.
/// </summary>
[Serializable]
public class CreateTriggerRequestDto : EntityDto<Guid>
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
    /// Has a display key but no summary, unlike the properties around it.
    /// </summary>
    [DisplayName("TasksTriggerType")]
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




}
