/*
 * Base for the recurring background services. It waits sixty seconds after start, then hands
 * control to the subclass loop with the same cancellation token.
 */
using Microsoft.Extensions.Hosting;

namespace LicenseActivationManager.Web.Library.BackgroundServices;

public abstract class BaseBackgroundService : BackgroundService
{
    #region Constants
    private static readonly TimeSpan DatabaseUpgradeDelay = TimeSpan.FromSeconds(60);
    #endregion

    #region Methods
    protected override async Task ExecuteAsync(CancellationToken cancellationToken)
    {
        // If the host stops during this wait, Task.Delay throws OperationCanceledException and the
        // subclass loop never starts.
        await Task.Delay(DatabaseUpgradeDelay, cancellationToken);

        await ExecuteRecurringTaskAsync(cancellationToken);
    }

    protected abstract Task ExecuteRecurringTaskAsync(CancellationToken cancellationToken);
    #endregion
}
