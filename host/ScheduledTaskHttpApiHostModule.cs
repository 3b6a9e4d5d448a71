/*
 * Sets up the web host: controllers, a Bearer scheme handled by StandInSignInHandler, the
 * DbContext on SQLite, and Quartz with the run-log listener. At start-up it creates the database
 * and starts the task schedules, in that order. At shutdown it stops the Quartz scheduler.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Quartz;
using Quartz.Logging;
using QuaviNia.XTime.ScheduledTask.Quartz;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;
using SignIn;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.ScheduledTask;

/// <summary>
/// The web host: the module's services as API controllers, its SQLite database, sign-in and Quartz.
/// </summary>
[DependsOn(typeof(ScheduledTaskApplicationContractsModule))]
public class ScheduledTaskHttpApiHostModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddControllers();
        // The scheme is also the default, so every request goes through StandInSignInHandler, and
        // a request it cannot sign in stays anonymous.
        context.Services.AddAuthentication(StandInSignInHandler.SchemeName)
            .AddScheme<AuthenticationSchemeOptions, StandInSignInHandler>(StandInSignInHandler.SchemeName, null);
        // The connection string named Default is read from configuration each time a context is
        // built.
        context.Services.AddDbContext<ScheduledTaskDbContext>((serviceProvider, options) =>
            options.UseSqlite(serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
        context.Services.AddQuartz(quartz =>
        {
            // A name of its own, so that hosts in one process keep apart.
            quartz.SchedulerName = $"ScheduledTask-{Guid.NewGuid()}";
            // Registers the listener that writes one TasksLogs row per run.
            quartz.AddJobListener<TaskLogsJobListener>();
        });
    }

    public override async Task OnApplicationInitializationAsync(ApplicationInitializationContext context)
    {
        // Quartz logs through one static provider: point it at this host's logging.
        LogContext.SetCurrentLogProvider(context.ServiceProvider.GetRequiredService<ILoggerFactory>());
        // The DbContext and the app service are scoped, and start-up has no request scope, so one
        // is made here.
        using var scope = context.ServiceProvider.CreateScope();
        // The tables must exist before schedules start, since any run makes the listener write to
        // TasksLogs; EnsureCreatedAsync builds them from the model only when the database does not
        // exist yet.
        await scope.ServiceProvider.GetRequiredService<ScheduledTaskDbContext>().Database.EnsureCreatedAsync();
        await scope.ServiceProvider.GetRequiredService<ISchedulersAdminAppService>().StartTaskScheduleAsync();
    }

    public override void OnApplicationShutdown(ApplicationShutdownContext context)
    {
        // OnApplicationShutdown is synchronous, so each async call is waited on; the factory
        // returns the scheduler configured above under its generated name.
        var scheduler = context.ServiceProvider.GetRequiredService<ISchedulerFactory>().GetScheduler().GetAwaiter().GetResult();
        scheduler.Shutdown().GetAwaiter().GetResult();
    }
}
