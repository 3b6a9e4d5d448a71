using System;
using System.Linq;
using System.Threading.Tasks;
using Mapster;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.Permissions;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.ScheduledTask.BackGroundTask;

/// <summary>
/// The jobs that a tenant may schedule, as the host registered them.
/// </summary>
[Route("api/scheduled-task/jobs")]
[Authorize(ScheduledTaskAdminPermissions.Jobs.Default)]
public class JobsAdminAppService : ScheduledTaskAppService, IJobsAdminAppService
{
    private readonly ScheduledTaskDbContext _dbContext;

    public JobsAdminAppService(ScheduledTaskDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    /// <summary>
    /// Jobs filtered by keyword on Title and by module code, each when given; ordered by Sort.
    /// </summary>
    [HttpGet]
    public Task<PagedResultDto<JobsPageResponseDto>> GetPageAsync([FromQuery] JobsPageRequestDto input)
    {
        return ToPageAsync<Jobs, JobsPageResponseDto>(Filter(_dbContext.Jobs, input.Keyword, input.ModuleCode).OrderBy(j => j.Sort), input);
    }

    /// <summary>
    /// Jobs whose Title holds the keyword and whose module code is the one given, each filter only when given.
    /// </summary>
    internal static IQueryable<Jobs> Filter(IQueryable<Jobs> query, string keyword, string moduleCode)
    {
        if (!string.IsNullOrEmpty(keyword))
        {
            query = query.Where(j => j.Title.Contains(keyword));
        }

        return string.IsNullOrEmpty(moduleCode) ? query : query.Where(j => j.ModuleCode == moduleCode);
    }

    [HttpGet("{id}")]
    public async Task<JobsDto> SelectAsync(Guid id)
    {
        return (await _dbContext.GetJobAsync(id)).Adapt<JobsDto>();
    }
}
