/*
 * At startup, sends one command through MediatR that tries to set up the application license. It
 * logs whether setup succeeded or the demo license will be used. The host awaits StartAsync, so
 * this runs as part of startup and not in the background.
 */
using LicenseActivationManager.Application.Licensing.Commands.TryInitializeApplicationLicense;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace LicenseActivationManager.Web.Library.BackgroundServices;

public class LicenseInitializationHostedService : IHostedService
{
    private readonly IServiceProvider _serviceProvider;
    private readonly ILogger<LicenseInitializationHostedService> _logger;

    public LicenseInitializationHostedService(IServiceProvider serviceProvider, ILogger<LicenseInitializationHostedService> logger)
    {
        _serviceProvider = serviceProvider;
        _logger = logger;
    }

    public async Task StartAsync(CancellationToken cancellationToken)
    {
        _logger.LogDebug("Starting license initialization...");

        // The service is not scoped, so it creates a scope for this call to resolve the mediator
        // and the services its handler needs.
        using (var scope = _serviceProvider.CreateScope())
        {
            // The handler returns true when the license was set up. An exception is not caught
            // here, so it reaches the host.
            var initialized = await scope.ServiceProvider.GetRequiredService<IMediator>().Send(new TryInitializeApplicationLicenseCommand(), cancellationToken);

            if (initialized)
            {
                _logger.LogInformation("Application license initialized successfully.");
            }
            else
            {
                _logger.LogInformation("Application will use demo license.");
            }
        }
    }

    /// <summary>
    /// Nothing to release on stop.
    /// </summary>
    public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
}
