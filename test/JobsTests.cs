/*
 * Tests job registration over HTTP. The host admin creates, filters, updates and soft-deletes jobs
 * under HostUrl, and the tenant admin reads the jobs that remain under TenantUrl. Each side gets
 * 403 on the other side's routes. Every test builds its own ScheduledTaskHost, so each one starts
 * on a fresh SQLite file. CreateJobAsync is also used by TasksTests to register the job that a
 * task runs.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Host.Dtos;
using Volo.Abp.Application.Dtos;
using Xunit;
using AdminDtos = QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;

namespace QuaviNia.XTime.ScheduledTask;

public class JobsTests
{
    /// <summary>
    /// The host admin's routes: they create, change and delete jobs, and they can still read a job
    /// after it is deleted.
    /// </summary>
    private const string HostUrl = "api/scheduled-task/host/jobs";
    /// <summary>
    /// The tenant admin's read-only view of the same jobs; deleted jobs do not appear here.
    /// </summary>
    private const string TenantUrl = "api/scheduled-task/jobs";

    /// <summary>
    /// Posts a job whose AssemblyName and ClassName point at EchoJob in this test assembly, so that
    /// tasks built on it can run. EnsureSuccessStatusCode throws on any non-2xx answer, so a failed
    /// create fails the test at this call and not later on a null DTO.
    /// </summary>
    internal static async Task<JobsCreateResponseDto> CreateJobAsync(HttpClient hostAdmin, string title, string moduleCode = "cms",
        Status status = Status.Enable, string className = "QuaviNia.XTime.ScheduledTask.EchoJob")
    {
        var response = await hostAdmin.PostAsJsonAsync(HostUrl, new JobsCreateRequestDto
        {
            Title = title, ModuleCode = moduleCode, Status = status, AssemblyName = "QuaviNia.XTime.ScheduledTask.Tests", ClassName = className
        });
        return await response.EnsureSuccessStatusCode().Content.ReadFromJsonAsync<JobsCreateResponseDto>();
    }

    [Fact]
    public async Task Host_admin_registers_jobs()
    {
        using var host = new ScheduledTaskHost();
        var client = host.Client(ScheduledTaskHost.HostAdmin);
        var cms = await CreateJobAsync(client, "Publish pages");
        await CreateJobAsync(client, "Close orders", "shop", Status.Disable);
        // Compares against local time, so it passes only if CreateDate is stamped on the same
        // local clock within the last minute.
        Assert.True(cms.CreateDate > DateTime.Now.AddMinutes(-1));

        // Only the "shop" job matches, although both jobs are enabled or disabled differently.
        var byModule = await client.GetFromJsonAsync<PagedResultDto<JobsPageResponseDto>>($"{HostUrl}?ModuleCode=shop");
        Assert.Equal("Close orders", Assert.Single(byModule!.Items).Title);
        // Status goes in the query as its integer value and combines with Keyword; only the cms
        // job matches both.
        var byStatus = await client.GetFromJsonAsync<PagedResultDto<JobsPageResponseDto>>($"{HostUrl}?Status={(int)Status.Enable}&Keyword=Publish");
        Assert.Equal(cms.Id, Assert.Single(byStatus!.Items).Id);

        (await client.PutAsJsonAsync($"{HostUrl}/{cms.Id}", new JobsUpdateRequestDto
        {
            Title = "Publish all", ModuleCode = "cms", Status = Status.Disable, AssemblyName = "A", ClassName = "B"
        })).EnsureSuccessStatusCode();
        (await client.DeleteAsync($"{HostUrl}/{cms.Id}")).EnsureSuccessStatusCode();

        // A soft-deleted job can still be read on the host side, and it shows the update's values
        // along with IsDeleted true.
        var deleted = await client.GetFromJsonAsync<JobsDto>($"{HostUrl}/{cms.Id}");
        Assert.Equal(("Publish all", Status.Disable, "B", true), (deleted!.Title, deleted.Status, deleted.ClassName, deleted.IsDeleted));
        // Two jobs were created and one was deleted, so the page counts 1: paging leaves out
        // deleted rows.
        Assert.Equal(1, (await client.GetFromJsonAsync<PagedResultDto<JobsPageResponseDto>>(HostUrl))!.TotalCount);
    }

    [Fact]
    public async Task Tenant_admin_sees_the_jobs_left()
    {
        using var host = new ScheduledTaskHost();
        var hostAdmin = host.Client(ScheduledTaskHost.HostAdmin);
        var kept = await CreateJobAsync(hostAdmin, "Publish pages");
        await CreateJobAsync(hostAdmin, "Close orders", "shop");
        // Creates "Old pages" and deletes it at once. It is also a cms job, so the filter below
        // proves that deleted jobs are hidden from tenants.
        await hostAdmin.DeleteAsync($"{HostUrl}/{(await CreateJobAsync(hostAdmin, "Old pages")).Id}");

        var client = host.Client(ScheduledTaskHost.TenantAdmin);
        var page = await client.GetFromJsonAsync<PagedResultDto<AdminDtos.JobsPageResponseDto>>($"{TenantUrl}?ModuleCode=cms");
        Assert.Equal(kept.Id, Assert.Single(page!.Items).Id);
        // The tenant side uses its own DTOs from the Admin namespace.
        var job = await client.GetFromJsonAsync<AdminDtos.JobsDto>($"{TenantUrl}/{kept.Id}");
        Assert.Equal(("Publish pages", "QuaviNia.XTime.ScheduledTask.EchoJob"), (job!.Title, job.ClassName));
    }

    [Fact]
    public async Task Jobs_keep_their_sides_and_soft_delete()
    {
        using var host = new ScheduledTaskHost();
        var hostAdmin = host.Client(ScheduledTaskHost.HostAdmin);
        var tenantAdmin = host.Client(ScheduledTaskHost.TenantAdmin);
        var job = await CreateJobAsync(hostAdmin, "Publish pages");
        var update = new JobsUpdateRequestDto { Title = "T", ModuleCode = "cms", AssemblyName = "A", ClassName = "B" };
        // Every request is awaited in order while the array is built. Tenant admin calls on host
        // routes, and host admin calls on tenant routes, must all return 403.
        foreach (var response in new[]
                 {
                     await tenantAdmin.GetAsync(HostUrl), await tenantAdmin.GetAsync($"{HostUrl}/{job.Id}"),
                     await tenantAdmin.PostAsJsonAsync(HostUrl, update), await tenantAdmin.PutAsJsonAsync($"{HostUrl}/{job.Id}", update),
                     await tenantAdmin.DeleteAsync($"{HostUrl}/{job.Id}"),
                     await hostAdmin.GetAsync(TenantUrl), await hostAdmin.GetAsync($"{TenantUrl}/{job.Id}")
                 })
        {
            Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
        }

        // The two-letter module code is rejected with 400, while the three-letter "cms" used
        // elsewhere is accepted.
        update.ModuleCode = "cm";
        Assert.Equal(HttpStatusCode.BadRequest, (await hostAdmin.PutAsJsonAsync($"{HostUrl}/{job.Id}", update)).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await hostAdmin.GetAsync($"{HostUrl}/{Guid.NewGuid()}")).StatusCode);
        await hostAdmin.DeleteAsync($"{HostUrl}/{job.Id}");
        // Unlike the host detail route read earlier, the tenant route answers 404 for a
        // soft-deleted job.
        Assert.Equal(HttpStatusCode.NotFound, (await tenantAdmin.GetAsync($"{TenantUrl}/{job.Id}")).StatusCode);
        Assert.Equal(0, (await tenantAdmin.GetFromJsonAsync<PagedResultDto<AdminDtos.JobsPageResponseDto>>(TenantUrl))!.TotalCount);
    }
}
