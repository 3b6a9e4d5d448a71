/*
 * Holds one integer Value, returned by both sample application service methods.
 */
namespace QuaviNia.XTime.ScheduledTask.Samples;

public class SampleDto
{
    public int Value { get; set; }
}
