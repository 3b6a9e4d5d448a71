/*
 * Paged query for tasks that adds a keyword, an optional group Id and an optional channel Id. Both
 * Ids are nullable, so either can be left unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
/// <summary>
/// TasksPage请求参数
/// </summary>
public class TasksPageRequestDto: PagingBase
{
    public string Keyword { get; set; }
    /// <summary>
    /// 任务分组Id
    /// </summary>
    public Guid? GroupId { get; set; }

    #region --ABP模板代码--
    /// <summary>
    /// 栏目Id
    /// </summary>
    public Guid? ChannelId { get; set; }
    #endregion
}
