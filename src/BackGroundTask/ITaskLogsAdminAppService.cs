/*
 * Declares a read-only admin contract for task logs, exposing one paged query.
 */
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    /// <summary>
    /// Offers no create, update or delete methods for logs.
    /// </summary>
    public interface ITaskLogsAdminAppService : IApplicationService
    {
        /// <summary>
        /// 获取任务日志分页数据
        /// </summary>
        public Task<PagedResultDto<TaskLogsPageResponseDto>> GetTaskLogsPageAsync(TaskLogsPageRequestDto input);
    }
}
