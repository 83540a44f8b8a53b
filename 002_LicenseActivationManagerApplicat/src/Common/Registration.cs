/*
 * Wires the application's shared services into dependency injection: MediatR handlers from
 * referenced assemblies, five pipeline behaviours, and the activation key, application license,
 * token, signature and password-hashing providers. These providers are singletons, while the
 * account-unlock task is scoped, giving each scope its own instance.
 */
using Microsoft.Extensions.DependencyInjection;
using LicenseActivationManager.Application.Common.ActivationKeyProviders;
using LicenseActivationManager.Application.Common.LicenseTokenProviders;
using LicenseActivationManager.Application.Common.SignatureProviders;
using LicenseActivationManager.Application.Common.PasswordHash;
using System.Reflection;
using LicenseActivationManager.Application.Common.Behaviours;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.RecurringTasks.AccountUnlock;

namespace LicenseActivationManager.Application.Common;

internal static class Registration
{
    public static IServiceCollection RegisterCommon(this IServiceCollection services)
    {
        services.AddMediatR(configuration =>
        {
            var configuredAssemblies = GetAllReferencedAssemblies();
            configuration.RegisterServicesFromAssemblies(configuredAssemblies);
            // MediatR runs open behaviours in registration order, so performance measurement wraps
            // everything and validation runs last, just before the handler.
            configuration.AddOpenBehavior(typeof(PerformanceBehaviour<,>), ServiceLifetime.Transient);
            configuration.AddOpenBehavior(typeof(LoggingBehavior<,>), ServiceLifetime.Transient);
            configuration.AddOpenBehavior(typeof(ErrorTranslationBehaviour<,>), ServiceLifetime.Transient);
            configuration.AddOpenBehavior(typeof(RequiresValidLicenseBehaviour<,>), ServiceLifetime.Transient);
            configuration.AddOpenBehavior(typeof(ValidationBehaviour<,>), ServiceLifetime.Transient);
        });

        services.AddSingleton<IActivationKeyProvider, GuidActivationKeyProvider>();
        services.AddSingleton<IApplicationLicenseProvider, ApplicationLicenseProvider>();
        services.AddSingleton<ILicenseTokenProvider, BasicLicenseTokenProvider>();
        services.AddSingleton<ISignatureProvider, SHA256CryptoSignatureProvider>();
        services.AddSingleton<IPasswordHasher, PBKDF2PasswordHasher>();
        services.AddScoped<IAccountUnlockRecurringTask, AccountUnlockRecurringTask>();
        return services;
    }

    private static Assembly[] GetAllReferencedAssemblies()
    {
        // Collects every assembly referenced by the currently loaded ones; a loaded assembly
        // itself is included only if another loaded assembly references it.
        return AppDomain.CurrentDomain.GetAssemblies()
            .SelectMany(mainAssembly => mainAssembly.GetReferencedAssemblies())
            .Select(assembly => Assembly.Load(assembly))
            .ToArray();
    }
}
