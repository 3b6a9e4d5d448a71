using Quartz;
using System;
using System.ComponentModel;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
/// <summary>
/// TasksCreate返回结果
/// </summary>
[Serializable]
public class TasksCreateResponseDto :EntityDto<Guid>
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

    #region --ABP模板--
    /// <summary>
    /// 栏目Id
    /// </summary>
    public Guid? ChannelId { get; set; }
    #endregion
    /// <summary>
    /// cron表达式
    /// </summary>
    [DisplayName("TasksCron")]
    public string Cron { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    [DisplayName("TasksSynopsis")]
    public string Synopsis { get; set; }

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
    /// Decides which of Cron or the interval fields applies.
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


    /// <summary>
    /// 任务当前状态: Quartz's live TriggerState, not the module's Status enum.
    /// </summary>
    [DisplayName("TasksStatus")]
    public TriggerState Status { get; set; }

    /// <summary>
    /// 任务执行参数
    /// </summary>
    [DisplayName("TasksJobParams")]
    public string JobParams { get; set; }

    /// <summary>
    /// Display order, with no range rule.
    /// </summary>
    public int Sort { get; set; }

}
