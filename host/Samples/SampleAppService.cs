using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace QuaviNia.XTime.ScheduledTask.Samples;

/// <summary>
/// Sample service: one open call and one for signed-in users.
/// </summary>
[Route("api/scheduled-task/sample")]
public class SampleAppService : ScheduledTaskAppService, ISampleAppService
{
    [HttpGet]
    public Task<SampleDto> GetAsync()
    {
        return Task.FromResult(new SampleDto { Value = 42 });
    }

    [HttpGet("authorized")]
    [Authorize]
    public Task<SampleDto> GetAuthorizedAsync()
    {
        return Task.FromResult(new SampleDto { Value = 42 });
    }
}
