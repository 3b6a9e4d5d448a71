using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask;
/// <summary>
/// 接口服务
/// </summary>
public interface IJobsAdminAppService : IApplicationService
{
    /// <summary>
    /// 获取所有的任务列表
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    Task<PagedResultDto<JobsPageResponseDto>> GetPageAsync(JobsPageRequestDto input);
    
    /// <summary>
    /// 通过标识获取
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    Task<JobsDto> SelectAsync(Guid id);

}
