using System;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Dtos;

// 实体对象类
[Serializable]
public class TasksLogsDto: EntityDto<Guid>
{
    /// <summary>
    /// 任务Id
    /// </summary>
    public Guid TasksId { get; set; }

    /// <summary>
    /// 标题
    /// </summary>
    public string? Title { get; set; }

    /// <summary>
    /// 执行时间
    /// </summary>
    public DateTime ExecuteTime { get; set; }

    /// <summary>
    /// 执行结果
    /// </summary>
    public string? ExecuteResult { get; set; }
}
