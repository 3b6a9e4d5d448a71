using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
/// <summary>
/// TaskGroupsUpdate请求参数
/// </summary>
[Serializable]
public class TaskGroupsUpdateRequestDto
{
    /// <summary>
    /// 任务分组名称
    /// </summary>
    [Required]
    [MaxLength(200)]
    public string Title { get; set; }

    /// <summary>
    /// 编码
    /// </summary>
    [Required]
    [MaxLength(50)]
    [MinLength(3)]
    public string Code { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    [MaxLength(500)]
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
