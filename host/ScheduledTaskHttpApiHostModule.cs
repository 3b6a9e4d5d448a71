using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;
using SignIn;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.ScheduledTask;

/// <summary>
/// The web host: the module's services as API controllers, its SQLite database and sign-in.
/// </summary>
[DependsOn(typeof(ScheduledTaskApplicationContractsModule))]
public class ScheduledTaskHttpApiHostModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddControllers();
        context.Services.AddAuthentication(StandInSignInHandler.SchemeName)
            .AddScheme<AuthenticationSchemeOptions, StandInSignInHandler>(StandInSignInHandler.SchemeName, null);
        context.Services.AddDbContext<ScheduledTaskDbContext>((serviceProvider, options) =>
            options.UseSqlite(serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
    }

    public override async Task OnApplicationInitializationAsync(ApplicationInitializationContext context)
    {
        using var scope = context.ServiceProvider.CreateScope();
        await scope.ServiceProvider.GetRequiredService<ScheduledTaskDbContext>().Database.EnsureCreatedAsync();
    }
}
