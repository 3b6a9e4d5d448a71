using System;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
/// <summary>
/// TasksPage返回结果
/// </summary>
[Serializable]
public class TasksPageResponseDto : EntityDto<Guid>
{
    /// <summary>
    ///  任务名称
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// cron表达式
    /// </summary>
    public string Cron { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    public string Synopsis { get; set; }

    /// <summary>
    /// 开始时间
    /// </summary>
    public DateTime? BeginTime { get; set; }

    /// <summary>
    /// 结束时间
    /// </summary>
    public DateTime? EndTime { get; set; }

    /// <summary>
    /// 任务当前状态
    /// </summary>
    public global::Quartz.TriggerState Status { get; set; }

    /// <summary>
    /// Nested group summary, so the list can show the group's title without a second lookup.
    /// </summary>
    public TasksDtoGroup Group { get; set; }
}
/// <summary>
/// Minimal group projection holding only the Id and Title.
/// </summary>
public class TasksDtoGroup:EntityDto<Guid>
{
    public string Title { get; set; }
}
