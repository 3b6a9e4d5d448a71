/*
 * Tests stored tasks, each of which ties a host-registered job and a tenant task group to a
 * schedule that Quartz runs. It checks the stored task and its trigger state through the tasks
 * endpoints and checks runs through the task logs. The restart test opens one SQLite file from two
 * hosts in turn, so tasks stored by the first host are scheduled again when the second starts.
 * NewTaskAsync only builds the request, and InsertAsync posts it.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Quartz;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
using Volo.Abp.Application.Dtos;
using Xunit;

namespace QuaviNia.XTime.ScheduledTask;

public class TasksTests
{
    private const string Url = "api/scheduled-task/tasks";

    /// <summary>
    /// Each call registers a new EchoJob job and a new "reports" group. The default cron fires
    /// every second.
    /// </summary>
    private static async Task<TasksCreateRequestDto> NewTaskAsync(ScheduledTaskHost host, string jobParams, string cron = "* * * * * ?")
    {
        var job = await JobsTests.CreateJobAsync(host.Client(ScheduledTaskHost.HostAdmin), "Echo");
        var group = await (await host.Client(ScheduledTaskHost.TenantAdmin).PostAsJsonAsync("api/scheduled-task/task-groups",
            new TaskGroupsCreateRequestDto { Title = "Reports", Code = "reports" })).Content.ReadFromJsonAsync<TaskGroupsCreateResponseDto>();
        return new TasksCreateRequestDto { Title = "Echo " + jobParams, GroupId = group!.Id, JobId = job.Id, Cron = cron, JobParams = jobParams };
    }

    private static async Task<TasksCreateResponseDto> InsertAsync(HttpClient client, TasksCreateRequestDto input)
    {
        return await (await client.PostAsJsonAsync(Url, input)).EnsureSuccessStatusCode().Content.ReadFromJsonAsync<TasksCreateResponseDto>();
    }

    [Fact]
    public async Task Tenant_tasks_run_on_their_schedule_and_after_a_restart()
    {
        // This host is used only to pick a new temporary file path; both hosts below open that
        // same file.
        var path = new ScheduledTaskHost().DatabasePath;
        TasksCreateResponseDto simple;
        using (var host = new ScheduledTaskHost(path))
        {
            var client = host.Client(ScheduledTaskHost.TenantAdmin);
            var input = await NewTaskAsync(host, "cron");
            var cron = await InsertAsync(client, input);
            // Reuses the same request, so the second task shares the job and group but uses a
            // simple trigger every second.
            input.TriggerType = TriggerType.Simple;
            input.IntervalSecond = 1;
            input.JobParams = "simple";
            simple = await InsertAsync(client, input);
            // Status reports the Quartz trigger state of the stored task.
            Assert.Equal(TriggerState.Normal, cron.Status);

            var page = await client.GetFromJsonAsync<PagedResultDto<TasksPageResponseDto>>($"{Url}?GroupId={input.GroupId}");
            // Each row carries its group's Id and Title, and both tasks are in the group.
            Assert.All(page!.Items, t => Assert.Equal((TriggerState.Normal, input.GroupId, "Reports"), (t.Status, t.Group.Id, t.Group.Title)));
            Assert.Equal(2, page.TotalCount);
            // Execute fires once in addition to the schedule. Items[0] is the newest run.
            await client.PostAsync($"{Url}/{simple.Id}/execute", null);
            Assert.Equal("simple", (await SchedulerTests.WaitForRunsAsync(client, simple.Id, 2)).Items[0].ExecuteResult);

            await client.PostAsync($"{Url}/{cron.Id}/pause", null);
            Assert.Equal(TriggerState.Paused, (await client.GetFromJsonAsync<TasksDto>($"{Url}/{cron.Id}"))!.Status);
            await client.PostAsync($"{Url}/{cron.Id}/resume", null);
            // The update changes the cron to every two seconds and changes JobParams. The next run
            // after the baseline must carry "changed", which shows the trigger was rebuilt with
            // the new params.
            var update = new TasksUpdateRequestDto { Title = "Echo", GroupId = cron.GroupId, Cron = "0/2 * * * * ?", JobParams = "changed" };
            (await client.PutAsJsonAsync($"{Url}/{cron.Id}", update)).EnsureSuccessStatusCode();
            await Task.Delay(300);
            var runs = (await SchedulerTests.LogsAsync(client, cron.Id)).TotalCount;
            Assert.Equal("changed", (await SchedulerTests.WaitForRunsAsync(client, cron.Id, runs + 1)).Items[0].ExecuteResult);

            (await client.DeleteAsync($"{Url}/{cron.Id}")).EnsureSuccessStatusCode();
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"{Url}/{cron.Id}")).StatusCode);
            // Deleting a task removes both its row and its trigger.
            Assert.Equal(TriggerState.None, await SchedulerTests.StatusAsync(client, cron.Id, cron.GroupId));
        }

        using (var restarted = new ScheduledTaskHost(path))
        {
            var client = restarted.Client(ScheduledTaskHost.TenantAdmin);
            var runs = (await SchedulerTests.LogsAsync(client, simple.Id)).TotalCount;
            // The simple task keeps firing after the restart, at least two more runs, and it is
            // the only task left because the cron task was deleted.
            Assert.True((await SchedulerTests.WaitForRunsAsync(client, simple.Id, runs + 2)).TotalCount >= runs + 2);
            Assert.Equal(1, (await client.GetFromJsonAsync<PagedResultDto<TasksPageResponseDto>>(Url))!.TotalCount);
        }
    }

    [Fact]
    public async Task Insert_stores_nothing_without_a_schedule_and_update_reschedules()
    {
        using var host = new ScheduledTaskHost();
        var client = host.Client(ScheduledTaskHost.TenantAdmin);
        // An invalid cron is rejected with 400.
        var input = await NewTaskAsync(host, "a", "not a cron");
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PostAsJsonAsync(Url, input)).StatusCode);
        input.Cron = "0 0 3 * * ?";
        // An unknown JobId gives 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.PostAsJsonAsync(Url, new TasksCreateRequestDto
        {
            Title = "T", GroupId = input.GroupId, JobId = Guid.NewGuid(), Cron = input.Cron
        })).StatusCode);
        // Neither failed insert stored a task.
        Assert.Equal(0, (await client.GetFromJsonAsync<PagedResultDto<TasksPageResponseDto>>(Url))!.TotalCount);

        var task = await InsertAsync(client, input);
        // A bad cron together with an unknown GroupId gives 400 and leaves the stored cron and the
        // trigger as they were.
        var update = new TasksUpdateRequestDto { Title = "T", GroupId = Guid.NewGuid(), Cron = "bad", JobParams = "b" };
        Assert.Equal(HttpStatusCode.BadRequest, (await client.PutAsJsonAsync($"{Url}/{task.Id}", update)).StatusCode);
        Assert.Equal("0 0 3 * * ?", (await client.GetFromJsonAsync<TasksDto>($"{Url}/{task.Id}"))!.Cron);
        Assert.Equal(TriggerState.Normal, await SchedulerTests.StatusAsync(client, task.Id, task.GroupId));

        // A valid update moves the task to the new group and reschedules it. The trigger key
        // contains the group, so the old key now reads None while the task itself reports Normal
        // and records who changed it.
        update.Cron = "0 0 4 * * ?";
        (await client.PutAsJsonAsync($"{Url}/{task.Id}", update)).EnsureSuccessStatusCode();
        var changed = await client.GetFromJsonAsync<TasksDto>($"{Url}/{task.Id}");
        Assert.Equal((update.GroupId, TriggerState.Normal), (changed!.GroupId, changed.Status));
        Assert.NotNull(changed.LastModifierId);
        Assert.Equal(TriggerState.None, await SchedulerTests.StatusAsync(client, task.Id, task.GroupId));
    }
}
