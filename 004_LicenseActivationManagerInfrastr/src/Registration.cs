/*
 * Wires the infrastructure services into the dependency container: culture, identity and
 * localization per scope, time and identifier providers as singletons, and the EF Core context on
 * a SQLite file under the application root, with its migrator and seeder. It also registers fixed
 * production settings, the production version provider, and the licensing client parts, including
 * a typed HTTP client. Call it once at startup, before the container is built.
 */
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Identity;
using LicenseActivationManager.Client.ClientLicenseParser;
using LicenseActivationManager.Client.LicenseTokenValidators;
using LicenseActivationManager.Client.LicensingApi;
using LicenseActivationManager.Infrastructure.Hardcoding;
using LicenseActivationManager.Infrastructure.Identity;
using LicenseActivationManager.Infrastructure.Localization;
using LicenseActivationManager.Infrastructure.Persistance;
using LicenseActivationManager.Infrastructure.Persistance.Migrator;
using LicenseActivationManager.Infrastructure.Persistance.Seeder;
using LicenseActivationManager.Infrastructure.Time;
using LicenseActivationManager.Infrastructure.UniqueIdentifier;
using LicenseActivationManager.Infrastructure.Versioning;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System.IO;

namespace LicenseActivationManager.Infrastructure;

/// <summary>
/// Registration methods for infrastructure layer dependencies
/// </summary>
public static class Registration
{
    private const string SQLiteDatabaseFileName = "app.db";

    /// <summary>
    /// Register infrastructure layer dependencies of application
    /// </summary>
    /// <param name="services">Container of dependencies, where new dependencies will be registered</param>
    /// <param name="applicationRootDirectoryPath">Path to the root directory of application</param>
    /// <returns>Same container of dependencies after registration of new dependencies</returns>
    public static IServiceCollection RegisterInfrastructure(this IServiceCollection services, string applicationRootDirectoryPath)
    {
        services.AddScoped<ICultureContext, Culture.RequestCultureContext>();
        services.AddScoped<IIdentityProvider, HttpContextIdentityProvider>();
        services.AddScoped<IApplicationLocalizer, ApplicationLocalizer>();
        services.AddSingleton<ITranslationService, StaticDictionariesTranslationService>();
        services.AddSingleton<ITimeProvider, SystemTimeProvider>();
        // The generator's constructor needs ITimeProvider, which is also a singleton, so this
        // singleton does not capture a scoped service.
        services.AddSingleton<IUniqueIdentifierGenerator, UuidV7UniqueIdentifierGenerator>();

        services.AddDbContext<ApplicationDbContext>(options =>
        {
            // For example, the root "/srv/app" gives "/srv/app/app.db" and the connection string
            // "Data Source=/srv/app/app.db".
            var sqliteDatabasePath = Path.Combine(applicationRootDirectoryPath, SQLiteDatabaseFileName);
            options.UseSqlite($"Data Source={sqliteDatabasePath}");
        }, ServiceLifetime.Scoped, ServiceLifetime.Scoped);
        // This interface registration builds a separate instance through the options constructor.
        // Within one scope, the migrator's ApplicationDbContext and the seeder's
        // IApplicationDbContext are therefore two different context objects using the same
        // options.
        services.AddScoped<IApplicationDbContext, ApplicationDbContext>();
        services.AddScoped<IApplicationDbMigrator, ApplicationDbMigrator>();
        services.AddScoped<IApplicationDbSeeder, ApplicationDbSeeder>();

        services.AddSingleton<IHardcodedSettings, ProductionHardcodedSettings>();
        services.AddSingleton<IApplicationVersionProvider, ProductionApplicationVersionProvider>();

        // The base address is read once, when the singleton is first resolved, from the singleton
        // settings.
        services.AddSingleton(options => new LicensingApiSettings(options.GetRequiredService<IHardcodedSettings>().LicensingApiBaseUrl));
        services.AddSingleton<IClientLicenseParser, JsonClientLicenseParser>();
        services.AddSingleton<ILicenseTokenValidator, RsaSha256LicenseTokenValidator>();
        // AddHttpClient registers the client as a typed client whose HttpClient comes from the
        // factory, which gives it a transient lifetime.
        services.AddHttpClient<ILicensingPublicApiClient, LicensingPublicApiClient>();

        return services;
    }

}
