using System;
using System.ComponentModel;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Dtos;

// 创建的请求对象类
[Serializable]
public class TasksLogsCreateDto
{
    /// <summary>
    /// 任务Id
    /// </summary>
    [DisplayName("TasksLogsTasksId")]
    
    public Guid TasksId { get; set; }

    /// <summary>
    /// 标题
    /// </summary>
    [DisplayName("TasksLogsTitle")]
    
    public string? Title { get; set; }

    /// <summary>
    /// 执行时间
    /// </summary>
    [DisplayName("TasksLogsExecuteTime")]
    
    public DateTime ExecuteTime { get; set; }

    /// <summary>
    /// 执行结果
    /// </summary>
    [DisplayName("TasksLogsExecuteResult")]
    
    public string? ExecuteResult { get; set; }
}
