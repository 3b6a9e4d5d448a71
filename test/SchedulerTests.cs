/*
 * Drives the Quartz scheduler through the schedulers endpoints as tenant admin and reads each run
 * back through the task-logs endpoint. Runs happen in the background, so tests poll with
 * WaitForRunsAsync, and they compare log counts before and after fixed delays to show that nothing
 * ran. Triggers_follow_the_request resolves ISchedulersAdminAppService from the host's services
 * and inspects the Quartz triggers it builds. LogsAsync, WaitForRunsAsync and StatusAsync are
 * shared with TasksTests.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Quartz;
using Quartz.Impl.Triggers;
using QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;
using QuaviNia.XTime.ScheduledTask.Quartz;
using Volo.Abp.Application.Dtos;
using Xunit;

namespace QuaviNia.XTime.ScheduledTask;

public class SchedulerTests
{
    private const string Url = "api/scheduled-task/schedulers";

    /// <summary>
    /// The query is appended directly after TaskId, so a non-empty query must begin with "&amp;".
    /// </summary>
    internal static async Task<PagedResultDto<TaskLogsPageResponseDto>> LogsAsync(HttpClient client, Guid taskId, string query = "")
    {
        return await client.GetFromJsonAsync<PagedResultDto<TaskLogsPageResponseDto>>($"api/scheduled-task/task-logs?TaskId={taskId}{query}");
    }

    /// <summary>
    /// Waits up to ten seconds for the task's runs to reach the count.
    /// </summary>
    internal static async Task<PagedResultDto<TaskLogsPageResponseDto>> WaitForRunsAsync(HttpClient client, Guid taskId, long count)
    {
        // Reads at most 51 times, with a 200 ms pause between reads: 50 pauses come to about ten
        // seconds. After the last read it returns the logs even if they fall short of count, so
        // callers assert on the count themselves.
        for (var i = 0; ; i++)
        {
            var logs = await LogsAsync(client, taskId);
            if (logs.TotalCount >= count || i == 50)
            {
                return logs;
            }

            await Task.Delay(200);
        }
    }

    /// <summary>
    /// Posts straight to the scheduler with fresh Id and GroupId values and stores no task row. The
    /// input is returned so that callers have those Ids.
    /// </summary>
    private static async Task<CreateTaskScheduleRequestDto> ScheduleAsync(HttpClient client, string jobParams, TriggerType triggerType = TriggerType.Simple, string cron = null, int repeatCount = 1)
    {
        var input = new CreateTaskScheduleRequestDto
        {
            Id = Guid.NewGuid(), GroupId = Guid.NewGuid(), Title = "Echo " + jobParams, Cron = cron, TriggerType = triggerType,
            RepeatCount = repeatCount, IntervalSecond = 1, JobParams = jobParams,
            AssemblyName = "QuaviNia.XTime.ScheduledTask.Tests", ClassName = typeof(EchoJob).FullName
        };
        (await client.PostAsJsonAsync(Url, input)).EnsureSuccessStatusCode();
        return input;
    }

    /// <summary>
    /// Returns the Quartz trigger state for the key built from the task and group Ids.
    /// </summary>
    internal static async Task<TriggerState> StatusAsync(HttpClient client, Guid taskId, Guid groupId)
    {
        return await client.GetFromJsonAsync<TriggerState>($"{Url}/{taskId}/{groupId}/status");
    }

    [Fact]
    public async Task Scheduled_task_runs_pauses_resumes_executes_stops_and_ends()
    {
        using var host = new ScheduledTaskHost();
        var client = host.Client(ScheduledTaskHost.TenantAdmin);
        // This Quartz cron fires every second.
        var task = await ScheduleAsync(client, "hello", TriggerType.Cron, "* * * * * ?");
        var logs = await WaitForRunsAsync(client, task.Id, 2);
        // EchoJob returns its JobParams, so every log carries "hello" as its result and the
        // schedule's title.
        Assert.All(logs.Items, l => Assert.Equal(("Echo hello", "hello"), (l.Title, l.ExecuteResult)));

        await client.PostAsync($"{Url}/{task.Id}/{task.GroupId}/pause", null);
        Assert.Equal(TriggerState.Paused, await StatusAsync(client, task.Id, task.GroupId));
        // The 300 ms pause lets a run that was already firing finish logging before the baseline
        // is taken. The 1.5 s that follows would hold at least one run if the every-second trigger
        // were still active.
        await Task.Delay(300);
        var paused = (await LogsAsync(client, task.Id)).TotalCount;
        await Task.Delay(1500);
        Assert.Equal(paused, (await LogsAsync(client, task.Id)).TotalCount);
        await client.PostAsync($"{Url}/{task.Id}/{task.GroupId}/resume", null);
        Assert.Equal(TriggerState.Normal, await StatusAsync(client, task.Id, task.GroupId));
        Assert.True((await WaitForRunsAsync(client, task.Id, paused + 1)).TotalCount > paused);

        // Stops the whole scheduler, not just this task, then repeats the pause-and-compare check.
        await client.PostAsync($"{Url}/stop", null);
        await Task.Delay(300);
        var stopped = (await LogsAsync(client, task.Id)).TotalCount;
        await Task.Delay(1500);
        Assert.Equal(stopped, (await LogsAsync(client, task.Id)).TotalCount);
        // Start reports true. Execute then fires the task once, and the trigger may fire too, so
        // only "more than before" is asserted.
        Assert.True(await (await client.PostAsync($"{Url}/start", null)).Content.ReadFromJsonAsync<bool>());
        await client.PostAsync($"{Url}/{task.Id}/{task.GroupId}/execute", null);
        Assert.True((await WaitForRunsAsync(client, task.Id, stopped + 1)).TotalCount > stopped);

        // Deleting removes the trigger, so its state reads None.
        await client.DeleteAsync($"{Url}/{task.Id}/{task.GroupId}");
        Assert.Equal(TriggerState.None, await StatusAsync(client, task.Id, task.GroupId));
    }

    [Fact]
    public async Task Logs_page_filters_by_task_newest_first_with_errors()
    {
        using var host = new ScheduledTaskHost();
        var client = host.Client(ScheduledTaskHost.TenantAdmin);
        // A request RepeatCount of 2 means two runs in all, which the exact count of 2 below
        // confirms.
        var twice = await ScheduleAsync(client, "twice", repeatCount: 2);
        var failing = await ScheduleAsync(client, "fail");

        var logs = await WaitForRunsAsync(client, twice.Id, 2);
        Assert.Equal(2, logs.TotalCount);
        // Logs come newest first.
        Assert.True(logs.Items[0].ExecuteTime >= logs.Items[1].ExecuteTime);
        // PageIndex is 1-based: page 2 of size 1 holds the older run, which is Items[1] of the
        // full list.
        var second = await LogsAsync(client, twice.Id, "&PageSize=1&PageIndex=2");
        Assert.Equal(logs.Items[1].Id, Assert.Single(second.Items).Id);
        // The job's exception message is stored as the run's result.
        Assert.Equal("The job failed.", Assert.Single((await WaitForRunsAsync(client, failing.Id, 1)).Items).ExecuteResult);
    }

    [Fact]
    public async Task Date_filter_keeps_a_run_on_its_end_date()
    {
        using var host = new ScheduledTaskHost();
        var client = host.Client(ScheduledTaskHost.TenantAdmin);
        var task = await ScheduleAsync(client, "today");
        await WaitForRunsAsync(client, task.Id, 1);
        // Dates are sent as local yyyy-MM-dd. An EndDate of today still includes today's run, so
        // the end date covers its whole day.
        var today = DateTime.Now.ToString("yyyy-MM-dd");
        var tomorrow = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd");
        Assert.Equal(1, (await LogsAsync(client, task.Id, $"&StartDate={today}&EndDate={today}")).TotalCount);
        Assert.Equal(0, (await LogsAsync(client, task.Id, $"&StartDate={tomorrow}")).TotalCount);
        // An EndDate of yesterday excludes a run made today.
        Assert.Equal(0, (await LogsAsync(client, task.Id, $"&EndDate={DateTime.Now.AddDays(-1):yyyy-MM-dd}")).TotalCount);
    }

    [Fact]
    public async Task Triggers_follow_the_request()
    {
        using var host = new ScheduledTaskHost();
        // Reading Services starts the host. The scope lets the scoped application service be
        // resolved outside a request.
        using var scope = host.Services.CreateScope();
        var schedulers = scope.ServiceProvider.GetRequiredService<ISchedulersAdminAppService>();
        // A fixed UTC begin time in the future, so the trigger's start is exactly this value.
        var begin = new DateTime(2030, 1, 1, 8, 0, 0, DateTimeKind.Utc);
        var input = new CreateTriggerRequestDto
        {
            Id = Guid.NewGuid(), GroupId = Guid.NewGuid(), RepeatCount = 3, IntervalSecond = 5, Cron = "0 30 2 * * ?",
            BeginTime = begin, EndTime = begin.AddDays(1)
        };

        // The request's RepeatCount of 3 becomes a Quartz RepeatCount of 2, because Quartz counts
        // repeats after the first firing. The interval and the start and end times come from the
        // request, and the key is Id within GroupId.
        var simple = (ISimpleTrigger)schedulers.CreateSimpleTrigger(input);
        Assert.Equal((2, TimeSpan.FromSeconds(5), begin, begin.AddDays(1)),
            (simple.RepeatCount, simple.RepeatInterval, simple.StartTimeUtc.UtcDateTime, simple.EndTimeUtc?.UtcDateTime));
        Assert.Equal(new TriggerKey(input.Id.ToString(), input.GroupId.ToString()), simple.Key);
        // A RepeatCount of 0 means the trigger repeats forever.
        input.RepeatCount = 0;
        Assert.Equal(SimpleTriggerImpl.RepeatIndefinitely, ((ISimpleTrigger)schedulers.CreateSimpleTrigger(input)).RepeatCount);

        // With no BeginTime, the cron trigger starts now; EndTime still applies.
        input.BeginTime = null;
        var cron = (ICronTrigger)schedulers.CreateCronTrigger(input);
        Assert.Equal("0 30 2 * * ?", cron.CronExpressionString);
        Assert.True(Math.Abs((cron.StartTimeUtc - DateTimeOffset.UtcNow).TotalMinutes) < 1);
        Assert.Equal(begin.AddDays(1), cron.EndTimeUtc?.UtcDateTime);
    }
}
