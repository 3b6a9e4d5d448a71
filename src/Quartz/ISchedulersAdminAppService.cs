/*
 * Declares the Quartz scheduling contract: starting and stopping scheduling, creating a schedule,
 * and pausing, resuming, deleting or immediately running a job. It also reads a job's Quartz
 * TriggerState. Each job is addressed by a pair of Guids, a task id and a group id.
 */
using System;
using System.Threading.Tasks;
using Quartz;
using Volo.Abp.Application.Services;
using Volo.Abp.Uow;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;

namespace QuaviNia.XTime.ScheduledTask.Quartz
{
    /// <summary>
    /// CreateSimpleTrigger and CreateCronTrigger are synchronous. Both build a Quartz ITrigger from
    /// the same CreateTriggerRequestDto. Of all the members, only ExecuteJobAsync is marked
    /// UnitOfWork.
    /// </summary>
    public interface ISchedulersAdminAppService : IApplicationService
    {
        /// <summary>
        /// 开启定时任务,如果调用此方法则认为项目启动定时任务
        /// </summary>
        public Task<bool> StartTaskScheduleAsync();

        /// <summary>
        /// 停止定时任务
        /// </summary>
        public Task StopTaskScheduleAsync();

        /// <summary>
        /// 创建定时任务
        /// </summary>
        public Task CreateTaskScheduleAsync(CreateTaskScheduleRequestDto input);

        /// <summary>
        /// 暂停定时任务
        /// </summary>
        public Task PauseTaskScheduleAsync(Guid taskId, Guid groupId);

        /// <summary>
        /// 继续定时任务
        /// </summary>
        public Task ResumeTaskScheduleAsync(Guid taskId, Guid groupId);

        /// <summary>
        /// 删除定时任务
        /// </summary>
        public Task DeleteTaskScheduleAsync(Guid taskId, Guid groupId);

        /// <summary>
        /// 立即执行任务
        /// </summary>

        [UnitOfWork]
        public Task ExecuteJobAsync(Guid taskId, Guid groupId);

        /// <summary>
        /// 获取任务当前状态
        /// </summary>
        public Task<TriggerState> GetTaskStatus(Guid taskId, Guid groupId);

        /// <summary>
        /// 创建简单执行频率
        /// </summary>
        public ITrigger CreateSimpleTrigger(CreateTriggerRequestDto input);

        /// <summary>
        /// 创建复杂执行频率
        /// </summary>
        public ITrigger CreateCronTrigger(CreateTriggerRequestDto input);
    }
}
