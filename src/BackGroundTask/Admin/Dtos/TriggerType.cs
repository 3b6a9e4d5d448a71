namespace QuaviNia.XTime.ScheduledTask.BackGroundTask.Admin.Dtos;

/// <summary>
/// 触发器类型: Cron uses the cron expression, Simple the repeat count and interval.
/// </summary>
public enum TriggerType
{
    Cron,
    Simple
}
