using System;
using System.Threading.Tasks;
using Quartz;

namespace QuaviNia.XTime.ScheduledTask;

/// <summary>
/// Stands in for another module's job: its result is the task's JobParams, and it throws on "fail".
/// </summary>
public class EchoJob : IJob
{
    public Task Execute(IJobExecutionContext context)
    {
        var jobParams = context.MergedJobDataMap.GetString("JobParams");
        context.Result = jobParams == "fail" ? throw new InvalidOperationException("The job failed.") : jobParams;
        return Task.CompletedTask;
    }
}
