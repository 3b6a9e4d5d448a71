/*
 * Host paged job query with a keyword and a module code like the admin query, plus a nullable
 * Status that can be left unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Host.Dtos;

/// <summary>
/// JobsPage请求参数
/// </summary>
[Serializable]
public class JobsPageRequestDto : PagingBase
{
    public string Keyword { get; set; }
    /// <summary>
    /// 模块Code
    /// </summary>
    public string ModuleCode { get; set; }
    /// <summary>
    /// 状态
    /// </summary>
    public Status? Status { get; set; }
}
