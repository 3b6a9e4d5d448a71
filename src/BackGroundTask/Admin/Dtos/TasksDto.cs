using Quartz;
using System;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
/// <summary>
/// TasksDto对象
/// </summary>
[Serializable]
public class TasksDto:FullAuditedEntityDto<Guid>
{
    /// <summary>
    ///  任务名称
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// 站点Id
    /// </summary>
    public Guid? SiteId { get; set; }

    /// <summary>
    /// 栏目Id
    /// </summary>
    public Guid? ChannelId { get; set; }

    /// <summary>
    /// 任务分组
    /// </summary>
    public Guid GroupId { get; set; }

    /// <summary>
    /// 程序集Id
    /// </summary>
    public Guid JobId { get; set; }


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
    /// 触发类型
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
    /// 任务当前状态
    /// </summary>
    public TriggerState Status { get; set; }

    /// <summary>
    /// 任务执行参数
    /// </summary>
    public string JobParams { get; set; }

    ///<summary>
    /// 排序
    ///</summary> 
    public int Sort { get; set; }


}
