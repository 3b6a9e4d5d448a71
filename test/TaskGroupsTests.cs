/*
 * Tests task groups on the tenant route: create, paging ordered by Sort, keyword search, paging,
 * update and delete. It also checks that only the tenant admin may use the route (host admin and
 * tenant user get 403, anonymous gets 401) and that requests failing validation return 400 and
 * store nothing.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http.Json;
using System.Threading.Tasks;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
using Volo.Abp.Application.Dtos;
using Xunit;

namespace QuaviNia.XTime.ScheduledTask;

public class TaskGroupsTests
{
    private const string Url = "api/scheduled-task/task-groups";

    [Fact]
    public async Task Tenant_admin_keeps_task_groups()
    {
        using var host = new ScheduledTaskHost();
        var client = host.Client(ScheduledTaskHost.TenantAdmin);
        // Nightly is created first with Sort 2, and Reports second with Sort 1.
        await client.PostAsJsonAsync(Url, new TaskGroupsCreateRequestDto { Title = "Nightly", Code = "night", Sort = 2 });
        var created = await (await client.PostAsJsonAsync(Url, new TaskGroupsCreateRequestDto { Title = "Reports", Code = "rep", Sort = 1 }))
            .Content.ReadFromJsonAsync<TaskGroupsCreateResponseDto>();

        var all = await client.GetFromJsonAsync<PagedResultDto<TaskGroupsPageResponseDto>>(Url);
        // Reports comes first, so the page is ordered by Sort ascending, not by creation order.
        Assert.Equal(new[] { "Reports", "Nightly" }, all!.Items.Select(g => g.Title));
        // A partial keyword finds one of the two groups.
        var found = await client.GetFromJsonAsync<PagedResultDto<TaskGroupsPageResponseDto>>($"{Url}?Keyword=nigh");
        Assert.Equal("night", Assert.Single(found!.Items).Code);
        // TotalCount still counts both groups, while page 2 of size 1 holds the second group by
        // Sort.
        var paged = await client.GetFromJsonAsync<PagedResultDto<TaskGroupsPageResponseDto>>($"{Url}?PageIndex=2&PageSize=1");
        Assert.Equal(2, paged!.TotalCount);
        Assert.Equal("Nightly", Assert.Single(paged.Items).Title);

        (await client.PutAsJsonAsync($"{Url}/{created!.Id}", new TaskGroupsUpdateRequestDto { Title = "Monthly reports", Code = "month", Sort = 3 })).EnsureSuccessStatusCode();
        var read = await client.GetFromJsonAsync<TaskGroupsDto>($"{Url}/{created.Id}");
        Assert.Equal(("Monthly reports", "month", 3), (read!.Title, read.Code, read.Sort));

        (await client.DeleteAsync($"{Url}/{created.Id}")).EnsureSuccessStatusCode();
        // After a delete, the group can no longer be read at all.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"{Url}/{created.Id}")).StatusCode);
    }

    [Fact]
    public async Task Task_groups_are_tenant_admin_only_and_validated()
    {
        using var host = new ScheduledTaskHost();
        Assert.Equal(HttpStatusCode.Forbidden, (await host.Client(ScheduledTaskHost.HostAdmin).GetAsync(Url)).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await host.Client(ScheduledTaskHost.TenantUser).GetAsync(Url)).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await host.Client().GetAsync(Url)).StatusCode);

        var client = host.Client(ScheduledTaskHost.TenantAdmin);
        // A missing Title gives 400 even with a three-letter Code.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync(Url, new TaskGroupsCreateRequestDto { Code = "abc" })).StatusCode);
        // A Title with a two-letter Code also gives 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync(Url, new TaskGroupsCreateRequestDto { Title = "T", Code = "ab" })).StatusCode);
        // Neither rejected request stored a group.
        Assert.Equal(0, (await client.GetFromJsonAsync<PagedResultDto<TaskGroupsPageResponseDto>>(Url))!.TotalCount);
    }
}
