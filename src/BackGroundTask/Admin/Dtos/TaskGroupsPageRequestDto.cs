/*
 * Paged query for task groups with one extra field, a keyword string.
 */
using QuaviNia.XTime;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;

/// <summary>
/// TaskGroupsPage请求参数
/// </summary>
public class TaskGroupsPageRequestDto : PagingBase
{
    public string Keyword { get; set; }
}
