using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Host.Dtos;
/// <summary>
/// JobsUpdate请求参数
/// </summary>
[Serializable]
public class JobsUpdateRequestDto
{
    /// <summary>
    /// 任务名称
    /// </summary>
    [Required]
    [MaxLength(200)]
    public string Title { get; set; }

    /// <summary>
    /// 模块Code
    /// </summary>
    [Required]
    [MaxLength(50)]
    [MinLength(3)]
    public string ModuleCode { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    [MaxLength(500)]
    public string Synopsis { get; set; }

    /// <summary>
    /// Description has no length limit, unlike Synopsis.
    /// </summary>
    [DisplayName("JobsDescription")]
    /// <summary>
    /// 描述
    /// </summary>
    public string Description { get; set; }

    [DisplayName("JobsStatus")]
    /// <summary>
    /// 状态
    /// </summary>
    public Status Status { get; set; }

    /// <summary>
    /// 程序集名称
    /// </summary>
    [Required]
    [MaxLength(500)]
    public string AssemblyName { get; set; }

    /// <summary>
    /// 类名称
    /// </summary>
    [Required]
    [MaxLength(500)]
    public string ClassName { get; set; }
    /// <summary>
    /// The fields and validation are the same as JobsCreateRequestDto, so rule changes must be made
    /// in both.
    /// </summary>
    [DisplayName("JobsSort")]
    /// <summary>
    /// 排序
    /// </summary>
    public int Sort { get; set; }
}
