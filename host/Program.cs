using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Quartz;
using QuaviNia.XTime.ScheduledTask;
using Volo.Abp;

var builder = WebApplication.CreateBuilder(args);
builder.Services.ReplaceConfiguration(builder.Configuration);
var abpApplication = await builder.Services.AddApplicationAsync<ScheduledTaskHttpApiHostModule>();

var app = builder.Build();
// An unknown id answers 404; a schedule that cannot be built answers 400 with the reason.
app.Use(async (context, next) =>
{
    try
    {
        await next();
    }
    catch (KeyNotFoundException)
    {
        context.Response.StatusCode = StatusCodes.Status404NotFound;
    }
    catch (Exception e) when (e is UserFriendlyException or FormatException or SchedulerException)
    {
        context.Response.StatusCode = StatusCodes.Status400BadRequest;
        await context.Response.WriteAsync(e.Message);
    }
});
app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();

await abpApplication.InitializeAsync(app.Services);
app.Lifetime.ApplicationStopping.Register(abpApplication.Shutdown);
await app.RunAsync();

/// <summary>
/// The host's entry point, public so that tests can start it.
/// </summary>
public partial class Program
{
}
