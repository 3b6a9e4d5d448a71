/*
 * A tenant's task group: a titled, coded, sortable record with a Status, which tasks refer to by
 * GroupId.
 */
using System;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask;

/// <summary>
/// 任务分组
/// </summary>
public class TaskGroups
{
    public Guid Id { get; set; }

    public string Title { get; set; }

    public string Code { get; set; }

    public string Synopsis { get; set; }

    public Status Status { get; set; }

    public int Sort { get; set; }
}
