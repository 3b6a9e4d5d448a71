/*
 * Result that the host service returns from both InsertAsync and UpdateAsync: the job's fields
 * plus its Id, creation date and sort order.
 */
using System;
using System.ComponentModel;
using Volo.Abp.Application.Dtos;
using QuaviNia.XTime;
using QuaviNia.XTime.Enum;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Host.Dtos;
/// <summary>
/// JobsCreate返回结果
/// </summary>
[Serializable]
public class JobsCreateResponseDto :EntityDto<Guid>
{
    public string Title { get; set; }

    public string ModuleCode { get; set; }

    public string Synopsis { get; set; }

    public string Description { get; set; }

    public Status Status { get; set; }

    /// <summary>
    /// Only these two properties carry display keys.
    /// </summary>
    [DisplayName("JobsAssemblyName")]
    public string AssemblyName { get; set; }

    [DisplayName("JobsClassName")]
    public string ClassName { get; set; }

    public DateTime CreateDate { get; set; }

    public int Sort { get; set; }

}
