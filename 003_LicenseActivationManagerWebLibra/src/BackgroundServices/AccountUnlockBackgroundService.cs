/*
 * Runs the account unlock task in the background. The base class waits for its startup delay, then
 * this loop takes over. Each run gets the task from a fresh DI scope, runs it, and then waits an
 * hour.
 */
using LicenseActivationManager.Application.Common.RecurringTasks.AccountUnlock;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace LicenseActivationManager.Web.Library.BackgroundServices;

public class AccountUnlockBackgroundService : BaseBackgroundService
{
    #region Constants
    /// <summary>
    /// This is the time from the end of one run to the start of the next. The delay comes after the
    /// run, so start times drift by the length of each run.
    /// </summary>
    private static readonly TimeSpan DelayBetweenExecutions = TimeSpan.FromHours(1);
    #endregion

    #region Fields
    private readonly IServiceProvider _serviceProvider;
    private readonly ILogger<AccountUnlockBackgroundService> _logger;
    #endregion

    #region Constructors
    public AccountUnlockBackgroundService(IServiceProvider serviceProvider, ILogger<AccountUnlockBackgroundService> logger)
    {
        _serviceProvider = serviceProvider;
        _logger = logger;
    }
    #endregion

    #region Methods
    protected override async Task ExecuteRecurringTaskAsync(CancellationToken cancellationToken)
    {
        // Runs once right after the base delay, then hourly. A failed run is logged and the next
        // one still follows. Cancellation during Task.Delay throws OperationCanceledException,
        // which ends the loop.
        while (!cancellationToken.IsCancellationRequested)
        {
            try
            {
                // A hosted service lives for the whole app, so each run opens its own scope. The
                // task and its scoped dependencies are created and disposed per run.
                using (var scope = _serviceProvider.CreateScope())
                {
                    await scope.ServiceProvider.GetRequiredService<IAccountUnlockRecurringTask>().ExecuteAsync(cancellationToken);
                }
            }
            catch (Exception exception) when (!cancellationToken.IsCancellationRequested)
            {
                _logger.LogError(exception, "Account unlock failed, it will run again in {delay} !", DelayBetweenExecutions);
            }

            await Task.Delay(DelayBetweenExecutions, cancellationToken);
        }
    }
    #endregion
}
