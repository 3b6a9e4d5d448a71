using System;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
/// <summary>
/// JobsPage返回结果
/// </summary>
[Serializable]
public class JobsPageResponseDto : EntityDto<Guid>
{
    /// <summary>
    /// 任务名称
    /// </summary>
    public string Title { get; set; }
    /// <summary>
    /// 模块标题
    /// </summary>
    public string ModuleTitle { get; set; }

    /// <summary>
    /// 模块Code
    /// </summary>
    public string ModuleCode { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    public string Synopsis { get; set; }
    
    ///<summary>
    /// 排序
    ///</summary> 
    public int Sort { get; set; }
}
