/*
 * Full host-side view of a single job, returned by SelectAsync. Beyond the admin JobsDto it adds
 * status, creation date, sort order and a deleted flag.
 */
using System;
using System.ComponentModel;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Host.Dtos;
/// <summary>
/// JobsDto对象
/// </summary>
[Serializable]
public class JobsDto:EntityDto<Guid>
{
    public string Title { get; set; }

    public string ModuleCode { get; set; }

    public string Synopsis { get; set; }

    public string Description { get; set; }

    public string AssemblyName { get; set; }

    public string ClassName { get; set; }

    public Status Status { get; set; }

    public DateTime CreateDate { get; set; }

    public int Sort { get; set; }

    /// <summary>
    /// This field does not exist in the admin JobsDto.
    /// </summary>
    public bool IsDeleted { get; set; }


}
