using System;
using System.ComponentModel;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Dtos;

// 创建的请求对象类
[Serializable]
public class TaskGroupsCreateDto
{
    /// <summary>
    /// 标题
    /// </summary>
    [DisplayName("TaskGroupsTitle")]
    
    public string? Title { get; set; }

    /// <summary>
    /// 编码
    /// </summary>
    [DisplayName("TaskGroupsCode")]
    
    public string? Code { get; set; }

    /// <summary>
    /// 简介
    /// </summary>
    [DisplayName("TaskGroupsSynopsis")]
    
    public string? Synopsis { get; set; }

    /// <summary>
    /// 状态
    /// </summary>
    [DisplayName("TaskGroupsStatus")]
    
    public XTime.Enum.Status Status { get; set; }

    /// <summary>
    /// 排序号
    /// </summary>
    [DisplayName("TaskGroupsSort")]
    
    public int Sort { get; set; }

    /// <summary>
    /// 是否已删除
    /// </summary>
    [DisplayName("TaskGroupsIsDeleted")]
    
    public bool IsDeleted { get; set; }
}
