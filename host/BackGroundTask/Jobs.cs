using System;
using QuaviNia.XTime.Enum;
using Volo.Abp;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask;

/// <summary>
/// A job class that the host lets tenants schedule; deleting it only marks it deleted.
/// </summary>
public class Jobs : ISoftDelete
{
    public Guid Id { get; set; }

    public string Title { get; set; }

    public string ModuleCode { get; set; }

    public string Synopsis { get; set; }

    public string Description { get; set; }

    public Status Status { get; set; }

    public string AssemblyName { get; set; }

    public string ClassName { get; set; }

    public DateTime CreateDate { get; set; }

    public int Sort { get; set; }

    public bool IsDeleted { get; set; }
}
