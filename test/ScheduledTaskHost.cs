using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

// Quartz logs through one static provider, which each host points at its own logging: one host at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuaviNia.XTime.ScheduledTask;

/// <summary>
/// The real host over HTTP, with a SQLite file of its own.
/// </summary>
public class ScheduledTaskHost : WebApplicationFactory<Program>
{
    public const string HostAdmin = "host-admin-token";
    public const string TenantAdmin = "tenant-admin-token";
    public const string TenantUser = "tenant-user-token";

    public string DatabasePath { get; }

    public ScheduledTaskHost(string databasePath = null)
    {
        DatabasePath = databasePath ?? Path.Combine(Path.GetTempPath(), $"scheduled-task-{Guid.NewGuid()}.db");
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("ConnectionStrings:Default", $"Data Source={DatabasePath}");
    }

    public HttpClient Client(string token = null)
    {
        var client = CreateClient();
        if (token != null)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }

        return client;
    }
}
