using System.Threading.Tasks;
using Quartz;

namespace QuaviNia.XTime.ScheduledTask.Samples;

/// <summary>
/// A job class for trying the scheduler (README); its result repeats the task's JobParams.
/// </summary>
public class SampleJob : IJob
{
    public Task Execute(IJobExecutionContext context)
    {
        context.Result = $"Sample job ran with {context.MergedJobDataMap.GetString("JobParams")}";
        return Task.CompletedTask;
    }
}
