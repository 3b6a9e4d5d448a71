using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
/// <summary>
/// TasksCreate请求参数
/// </summary>
[Serializable]
public class TasksCreateRequestDto
{
    /// <summary>
    /// 站点Id
    /// </summary>
    public Guid? SiteId { get; set; }

    /// <summary>
    /// 栏目Id
    /// </summary>
    public Guid? ChannelId { get; set; }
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
    /// 作用JobId
    /// </summary>
    [Required]
    public Guid JobId { get; set; }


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
    /// Cron is Required even for interval triggers, so callers must send a value either way.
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
    /// Sort has no range check.
    /// </summary>
    public int Sort { get; set; }


}
