using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
/// <summary>
/// TasksUpdate请求参数
/// </summary>
[Serializable]
public class TasksUpdateRequestDto
{
    /// <summary>
    /// 任务标题
    /// </summary>
    [Required]
    [MaxLength(200)]
    public string Title { get; set; }

    /// <summary>
    /// 组Id
    /// </summary>
    [Required]
    public Guid GroupId { get; set; }

    /// <summary>
    /// 执行表达式
    /// </summary>
    [Required]
    [MaxLength(500)]
    public string Cron { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    [MaxLength(500)]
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
    /// Cron is Required here even when the trigger type uses the interval fields.
    /// </summary>
    public TriggerType TriggerType { get; set; }

    /// <summary>
    /// 共执行次数
    /// </summary>
    public int RepeatCount { get; set; }

    /// <summary>
    /// 运行间隔
    /// </summary>
    public int IntervalSecond { get; set; }

    /// <summary>
    /// 任务执行参数
    /// </summary>
    public string JobParams { get; set; }

    /// <summary>
    /// The fields match the create request minus SiteId, ChannelId and JobId, so a task's job
    /// cannot be changed through update.
    /// </summary>
    public int Sort { get; set; }

}
