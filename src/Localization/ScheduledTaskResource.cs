namespace QuaviNia.XTime.ScheduledTask.Localization;

/// <summary>
/// Localization resource that the permission display names belong to.
/// </summary>
public class ScheduledTaskResource
{
}
