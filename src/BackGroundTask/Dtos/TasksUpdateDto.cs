using System;
using System.ComponentModel;
using Quartz;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Dtos;

// 更新的请求对象类
[Serializable]
public class TasksUpdateDto
{
    /// <summary>
    /// 标题
    /// </summary>
    [DisplayName("TasksTitle")]
    
    public string? Title { get; set; }

    /// <summary>
    /// 所属分组
    /// </summary>
    [DisplayName("TasksGroupId")]
    
    public Guid GroupId { get; set; }

    /// <summary>
    /// Cron表达式
    /// </summary>
    [DisplayName("TasksCron")]
    
    public string? Cron { get; set; }

    /// <summary>
    /// 程序集名称
    /// </summary>
    [DisplayName("TasksAssemblyName")]
    
    public string? AssemblyName { get; set; }

    /// <summary>
    /// 类名名称
    /// </summary>
    [DisplayName("TasksClassName")]
    
    public string? ClassName { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    [DisplayName("TasksSynopsis")]
    
    public string? Synopsis { get; set; }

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
    /// 触发器类型
    /// </summary>
    [DisplayName("TasksTriggerType")]
    
    public TriggerType TriggerType { get; set; }

    /// <summary>
    /// 执行次数
    /// </summary>
    [DisplayName("TasksRepeatCount")]
    
    public int RepeatCount { get; set; }

    /// <summary>
    /// 执行间隔时间（秒）
    /// </summary>
    [DisplayName("TasksIntervalSecond")]
    
    public int IntervalSecond { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    [DisplayName("TasksStatus")]
    
    public TriggerState Status { get; set; }

    /// <summary>
    /// 任务参数
    /// </summary>
    [DisplayName("TasksJobParams")]
    
    public string? JobParams { get; set; }
}
