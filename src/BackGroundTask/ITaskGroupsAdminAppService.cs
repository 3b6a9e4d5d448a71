/*
 * Declares the admin application-service contract for task groups. It covers paged listing,
 * creating, updating by id, fetching details by id and deleting. Every method is asynchronous and
 * exchanges request and response DTOs from the Admin.Dtos namespace.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    /// <summary>
    /// Extending IApplicationService marks implementations as ABP application services. UpdateAsync
    /// returns the same TaskGroupsCreateResponseDto type as InsertAsync.
    /// </summary>
    public interface ITaskGroupsAdminAppService : IApplicationService
    {
        /// <summary>
        /// 获取任务组分页数据
        /// </summary>
        public Task<PagedResultDto<TaskGroupsPageResponseDto>> GetPageAsync(TaskGroupsPageRequestDto input);

        /// <summary>
        /// 插入任务组
        /// </summary>
        public Task<TaskGroupsCreateResponseDto> InsertAsync(TaskGroupsCreateRequestDto input);

        /// <summary>
        /// 更新任务组
        /// </summary>
        public Task<TaskGroupsCreateResponseDto> UpdateAsync (Guid id, TaskGroupsUpdateRequestDto input);

        /// <summary>
        /// 获取任务组详情
        /// </summary>
        public Task<TaskGroupsDto> SelectAsync (Guid id);

        /// <summary>
        /// 删除任务组
        /// </summary>
        public Task DeleteAsync (Guid id);
    }
}
