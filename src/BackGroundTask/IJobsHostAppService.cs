using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Host.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask;
/// <summary>
/// 接口服务
/// </summary>
public interface IJobsHostAppService : IApplicationService
{
    /// <summary>
    /// 获取所有的任务列表
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    Task<PagedResultDto<JobsPageResponseDto>> GetPageAsync(JobsPageRequestDto input);
    
    /// <summary>
    /// 新增
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    Task<JobsCreateResponseDto> InsertAsync(JobsCreateRequestDto input);

    /// <summary>
    /// 更新
    /// </summary>
    /// <param name="id"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    Task<JobsCreateResponseDto> UpdateAsync(Guid id, JobsUpdateRequestDto input);

    /// <summary>
    /// 通过标识获取
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    Task<JobsDto> SelectAsync(Guid id);

    /// <summary>
    /// Deletes the job with this Id; only the host service defines a delete.
    /// </summary>
    Task DeleteAsync(Guid id);
}
