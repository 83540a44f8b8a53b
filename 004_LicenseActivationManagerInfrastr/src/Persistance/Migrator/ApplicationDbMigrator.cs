/*
 * Brings the database schema up to date by applying each pending EF Core migration in turn and
 * logging its progress. It reports the outcome as a boolean, so the caller decides whether to go
 * on.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LicenseActivationManager.Infrastructure.Persistance.Migrator;

internal class ApplicationDbMigrator : IApplicationDbMigrator
{
    private readonly ApplicationDbContext _context;
    private readonly ILogger<ApplicationDbMigrator> _logger;

    public ApplicationDbMigrator(ApplicationDbContext context, ILogger<ApplicationDbMigrator> logger)
    {
        _context = context;
        _logger = logger;
    }

    public async Task<bool> TryMigrateAsync(CancellationToken cancellationToken = default)
    {
        var pendingMigrations = await _context.Database.GetPendingMigrationsAsync();
        if (!pendingMigrations.Any())
        {
            _logger.LogDebug(message: $"No pending database migrations found !");
            return true;
        }

        _logger.LogDebug("Found '{pendingMigrationsCount}' pending database migrations.", pendingMigrations.Count());
        // Migrating to each pending name in list order applies the migrations one at a time, so a
        // failure can be reported against the exact migration that broke.
        foreach (var pendingMigration in pendingMigrations)
        {
            try
            {
                _logger.LogDebug("Executing database migration '{pendingMigration}'...", pendingMigration);
                await _context.Database.MigrateAsync(pendingMigration, cancellationToken);
                _logger.LogInformation("Database migration '{pendingMigration}' executed successfully !", pendingMigration);
            }
            catch (Exception e)
            {
                // Migrations applied before the failing one stay applied, and the loop stops here.
                // On the next run they no longer show as pending, so work resumes from the failing
                // migration.
                _logger.LogError(e, "Error executing migration '{pendingMigration}', please fix errors and restart application to retry migration.", pendingMigration);
                return false;
            }
        }

        return true;
    }
}
