/*
 * Checks the sample endpoints. The open one returns 42 to an anonymous client. The authorized one
 * returns 401 both without a token and with a token the host does not recognize.
 */
using System.Net;
using System.Net.Http.Json;
using System.Threading.Tasks;
using QuaviNia.XTime.ScheduledTask.Samples;
using Xunit;

namespace QuaviNia.XTime.ScheduledTask;

public class SampleTests
{
    [Fact]
    public async Task Sample_is_open_and_authorized_needs_a_signed_in_user()
    {
        using var host = new ScheduledTaskHost();
        Assert.Equal(42, (await host.Client().GetFromJsonAsync<SampleDto>("api/scheduled-task/sample"))!.Value);
        Assert.Equal(HttpStatusCode.Unauthorized, (await host.Client().GetAsync("api/scheduled-task/sample/authorized")).StatusCode);
        Assert.Equal(HttpStatusCode.Unauthorized, (await host.Client("unknown").GetAsync("api/scheduled-task/sample/authorized")).StatusCode);
        // Any known token is enough here, whatever its side or role.
        foreach (var token in new[] { ScheduledTaskHost.HostAdmin, ScheduledTaskHost.TenantAdmin, ScheduledTaskHost.TenantUser })
        {
            Assert.Equal(42, (await host.Client(token).GetFromJsonAsync<SampleDto>("api/scheduled-task/sample/authorized"))!.Value);
        }
    }
}
