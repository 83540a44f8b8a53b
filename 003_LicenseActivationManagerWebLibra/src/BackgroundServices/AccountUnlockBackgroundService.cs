using LicenseActivationManager.Application.Common.RecurringTasks.AccountUnlock;
using Microsoft.Extensions.DependencyInjection;

namespace LicenseActivationManager.Web.Library.BackgroundServices;

public class AccountUnlockBackgroundService : BaseBackgroundService
{
    #region Constants
    private static readonly TimeSpan DelayBetweenExecutions = TimeSpan.FromHours(1);
    #endregion

    #region Fields
    private readonly IServiceProvider _serviceProvider;
    #endregion

    #region Constructors
    public AccountUnlockBackgroundService(IServiceProvider serviceProvider)
    {
        _serviceProvider = serviceProvider;
    }
    #endregion

    #region Methods
    protected override async Task ExecuteRecurringTaskAsync(CancellationToken cancellationToken)
    {
        // Runs once right after the base delay, then hourly. Cancellation during Task.Delay throws
        // OperationCanceledException, which ends the loop.
        while (!cancellationToken.IsCancellationRequested)
        {
            // A new scope per run lets scoped services such as database contexts be created fresh
            // and disposed after each run.
            using (var scope = _serviceProvider.CreateScope())
            {
                await scope.ServiceProvider.GetRequiredService<IAccountUnlockRecurringTask>().ExecuteAsync(cancellationToken);
            }

            await Task.Delay(DelayBetweenExecutions, cancellationToken);
        }
    }
    #endregion
}
