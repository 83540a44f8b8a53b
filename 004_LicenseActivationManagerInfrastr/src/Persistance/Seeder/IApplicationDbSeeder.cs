namespace LicenseActivationManager.Infrastructure.Persistance.Seeder;

public interface IApplicationDbSeeder
{

    /// <summary>
    /// Stores the sample data in an empty database; false when storing it failed.
    /// </summary>
    Task<bool> TrySeedAsync(CancellationToken cancellationToken = default);

}
