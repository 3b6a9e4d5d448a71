/*
 * Admin-side view of a job definition: its descriptive text plus the assembly and class names,
 * without the status, sort order or creation date that the host version carries.
 */
using System;
using System.ComponentModel;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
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




}
