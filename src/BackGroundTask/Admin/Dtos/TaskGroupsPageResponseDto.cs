using System;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
/// <summary>
/// TaskGroupsPage返回结果
/// </summary>
[Serializable]
public class TaskGroupsPageResponseDto : EntityDto<Guid>
{
    ///<summary>
    /// 任务分组名称
    ///</summary> 
    public string Title { get; set; }

    ///<summary>
    /// 编码
    ///</summary> 
    public string Code { get; set; }

    ///<summary>
    /// 简介
    ///</summary> 
    public string Synopsis { get; set; }

    ///<summary>
    /// 状态
    ///</summary> 
    public QuaviNia.XTime.Enum.Status Status { get; set; }

    ///<summary>
    /// 排序
    ///</summary> 
    public int Sort { get; set; }


}
