using System;
using QuaviNia.XTime;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
/// <summary>
/// TaskLogsPage请求参数
/// </summary>
public class TaskLogsPageRequestDto : PagingBase
{
    
    /// <summary>
    /// 任务Id
    /// </summary>
    public Guid ? TaskId { get; set; }

    /// <summary>
    /// 执行时间范围（开始日期）
    /// </summary>
    public DateTime? StartDate { get; set; }
    /// <summary>
    /// 执行时间范围（结束日期）
    /// </summary>
    public DateTime? EndDate { get; set; }

}
