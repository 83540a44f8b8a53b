/*
 * Entry point for a recurring job, run asynchronously with cancellation support.
 */
namespace LicenseActivationManager.Application.Common.RecurringTasks.AccountUnlock;

public interface IAccountUnlockRecurringTask
{
    
    public Task ExecuteAsync(CancellationToken cancellationToken);

}
