/*
 * Extension method that wires the application layer into dependency injection. It first delegates
 * to the Common and AdminPanel registrations, then registers FluentValidation validators for four
 * commands and a singleton authentication mapper. It returns the same collection so calls can be
 * chained.
 */
using FluentValidation;
using LicenseActivationManager.Application.Authentication.Commands.AuthenticateLogin;
using LicenseActivationManager.Application.Authentication.Commands.AuthenticateSession;
using LicenseActivationManager.Application.Authentication.Mapper;
using LicenseActivationManager.Application.Licensing.Commands.TryInitializeApplicationLicense;
using LicenseActivationManager.Application.PublicPages.Commands.ActivateLicense;
using Microsoft.Extensions.DependencyInjection;

namespace LicenseActivationManager.Application;

public static class Registration
{
    public static IServiceCollection RegisterApplication(this IServiceCollection services)
    {
        // Shared registrations run first; later Add calls append, so if a service type is
        // registered again here, the later registration wins when a single instance is resolved.
        Common.Registration.RegisterCommon(services);
        AdminPanel.Registration.RegisterAdminPanel(services);

        // Validators are scoped, so each DI scope gets its own instance, and each command type
        // maps to exactly one validator.
        services.AddScoped<IValidator<AuthenticateLoginCommand>, AuthenticateLoginCommandValidator>();
        services.AddScoped<IValidator<AuthenticateSessionCommand>, AuthenticateSessionCommandValidator>();
        services.AddScoped<IValidator<ActivateLicenseCommand>, ActivateLicenseCommandValidator>();
        services.AddScoped<IValidator<TryInitializeApplicationLicenseCommand>, TryInitializeApplicationLicenseCommandValidator>();

        // The mapper is a singleton, so one instance is shared by all requests for the
        // application's lifetime.
        services.AddSingleton<IAuthenticationMapper, AuthenticationMapper>();

        return services;
    }
}
