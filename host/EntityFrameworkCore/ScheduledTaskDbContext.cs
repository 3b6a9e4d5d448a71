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

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Jobs>().HasQueryFilter(j => !j.IsDeleted);
    }
}
