using System;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Dtos;

// 实体对象类
[Serializable]
public class TaskGroupsDto: EntityDto<Guid>
{
    /// <summary>
    /// 标题
    /// </summary>
    public string? Title { get; set; }

    /// <summary>
    /// 编码
    /// </summary>
    public string? Code { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    public string? Synopsis { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    public XTime.Enum.Status Status { get; set; }

    /// <summary>
    /// 排序号
    /// </summary>
    public int Sort { get; set; }

    /// <summary>
    /// 是否已删除
    /// </summary>
    public bool IsDeleted { get; set; }
}
