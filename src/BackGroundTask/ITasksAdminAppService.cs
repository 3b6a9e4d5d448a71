/*
 * Declares the admin contract for tasks: paging, lookup, insert, update, pause, resume, delete and
 * run-now. Every member carries ABP's UnitOfWork attribute, so each call runs inside a unit of
 * work.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Uow;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask
{
    /// <summary>
    /// Insert and update both return TasksCreateResponseDto, so one response shape serves both
    /// calls.
    /// </summary>
    public interface ITasksAdminAppService : IApplicationService
    {
        [UnitOfWork]
        public Task<PagedResultDto<TasksPageResponseDto>> GetTaskPageAsync(TasksPageRequestDto input);

        /// <summary>
        /// Takes only a task id, whereas the scheduler service's ExecuteJobAsync needs both a task
        /// id and a group id.
        /// </summary>
        [UnitOfWork]
        public Task ExecuteJobAsync(Guid id);

        [UnitOfWork]
        public Task<TasksDto> GetTaskAsync(Guid id);

        /// <summary>
        /// 新增任务
        /// </summary>
        [UnitOfWork]
        public Task<TasksCreateResponseDto> InsertTaskAsync(TasksCreateRequestDto input);

        /// <summary>
        /// 更新任务
        /// </summary>
        [UnitOfWork]
        public Task<TasksCreateResponseDto> UpdateTaskAsync(Guid id, TasksUpdateRequestDto input);

        /// <summary>
        /// 暂停任务
        /// </summary>
        [UnitOfWork]
        public Task PauseTaskAsync(Guid id);

        /// <summary>
        /// 删除任务
        /// </summary>
        [UnitOfWork]
        public Task DeleteTaskAsync(Guid id);

        /// <summary>
        /// 继续任务
        /// </summary>
        [UnitOfWork]
        public Task ResumeTaskAsync(Guid id);
    }
}
