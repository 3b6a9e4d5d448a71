namespace QuaviNia.XTime.Enum;

/// <summary>
/// Whether a task group or a job is in use.
/// </summary>
public enum Status
{
    Enable,
    Disable
}
