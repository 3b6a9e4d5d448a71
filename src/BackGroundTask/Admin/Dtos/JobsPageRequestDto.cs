/*
 * Paged query for jobs that adds a keyword and a module code to the paging fields inherited from
 * PagingBase.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;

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
}
