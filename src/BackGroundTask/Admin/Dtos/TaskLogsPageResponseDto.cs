using System;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
/// <summary>
/// TaskLogsPage返回结果
/// </summary>
[Serializable]
public class TaskLogsPageResponseDto : EntityDto<Guid>
{
    ///<summary>
    /// 这是一个外键列
    ///</summary> 
    public Guid TasksId { get; set; }

    /// <summary>
    /// The task's title, filled alongside the log entry for display.
    /// </summary>
    public string Title { get; set; }

    ///<summary>
    /// 任务执行时间
    ///</summary> 
    public DateTime ExecuteTime { get; set; }

    ///<summary>
    /// 任务执行结果
    ///</summary> 
    public string ExecuteResult { get; set; }

}
