using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mapster;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Host.Dtos;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.Permissions;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask;

/// <summary>
/// The host's register of the job classes that tenants may schedule.
/// </summary>
[Route("api/scheduled-task/host/jobs")]
[Authorize(ScheduledTaskHostPermissions.Jobs.Default)]
public class JobsHostAppService : ScheduledTaskAppService, IJobsHostAppService
{
    private readonly ScheduledTaskDbContext _dbContext;

    public JobsHostAppService(ScheduledTaskDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    /// <summary>
    /// Jobs filtered by keyword on Title, module code and status, each when given; ordered by Sort.
    /// </summary>
    [HttpGet]
    public Task<PagedResultDto<JobsPageResponseDto>> GetPageAsync([FromQuery] JobsPageRequestDto input)
    {
        var query = JobsAdminAppService.Filter(_dbContext.Jobs, input.Keyword, input.ModuleCode);
        if (input.Status.HasValue)
        {
            query = query.Where(j => j.Status == input.Status);
        }

        return ToPageAsync<Jobs, JobsPageResponseDto>(query.OrderBy(j => j.Sort), input);
    }

    [HttpPost]
    [Authorize(ScheduledTaskHostPermissions.Jobs.Create)]
    public async Task<JobsCreateResponseDto> InsertAsync(JobsCreateRequestDto input)
    {
        var job = input.Adapt<Jobs>();
        job.CreateDate = DateTime.Now;
        _dbContext.Jobs.Add(job);
        await _dbContext.SaveChangesAsync();
        return job.Adapt<JobsCreateResponseDto>();
    }

    [HttpPut("{id}")]
    [Authorize(ScheduledTaskHostPermissions.Jobs.Update)]
    public async Task<JobsCreateResponseDto> UpdateAsync(Guid id, JobsUpdateRequestDto input)
    {
        var job = await _dbContext.GetJobAsync(id);
        input.Adapt(job);
        await _dbContext.SaveChangesAsync();
        return job.Adapt<JobsCreateResponseDto>();
    }

    /// <summary>
    /// Reads a job, a deleted one too.
    /// </summary>
    [HttpGet("{id}")]
    public async Task<JobsDto> SelectAsync(Guid id)
    {
        var job = await _dbContext.Jobs.IgnoreQueryFilters().FirstOrDefaultAsync(j => j.Id == id);
        return job?.Adapt<JobsDto>() ?? throw new KeyNotFoundException();
    }

    /// <summary>
    /// Marks the job deleted; it leaves every page and the tenants' views.
    /// </summary>
    [HttpDelete("{id}")]
    [Authorize(ScheduledTaskHostPermissions.Jobs.Delete)]
    public async Task DeleteAsync(Guid id)
    {
        (await _dbContext.GetJobAsync(id)).IsDeleted = true;
        await _dbContext.SaveChangesAsync();
    }
}
