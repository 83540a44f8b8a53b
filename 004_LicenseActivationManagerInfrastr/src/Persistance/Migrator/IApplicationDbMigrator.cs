namespace LicenseActivationManager.Infrastructure.Persistance.Migrator;

public interface IApplicationDbMigrator
{

    /// <summary>
    /// Applies the pending migrations; false when one of them failed.
    /// </summary>
    Task<bool> TryMigrateAsync(CancellationToken cancellationToken = default);

}
