using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.ScheduledTask.BackGroundTask;

namespace QuaviNia.XTime.ScheduledTask.EntityFrameworkCore;

/// <summary>
/// The module's tables; soft-deleted jobs are filtered out unless a query ignores the filter.
/// </summary>
public class ScheduledTaskDbContext : DbContext
{
    public DbSet<TaskGroups> TaskGroups => Set<TaskGroups>();

    public DbSet<Jobs> Jobs => Set<Jobs>();

    public DbSet<Tasks> Tasks => Set<Tasks>();

    public DbSet<TasksLogs> TasksLogs => Set<TasksLogs>();

    public ScheduledTaskDbContext(DbContextOptions<ScheduledTaskDbContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// The job with this id unless it is deleted; KeyNotFoundException (404) otherwise.
    /// </summary>
    public async Task<Jobs> GetJobAsync(Guid id)
    {
        return await Jobs.FirstOrDefaultAsync(j => j.Id == id) ?? throw new KeyNotFoundException();
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Jobs>().HasQueryFilter(j => !j.IsDeleted);
    }
}
