/*
 * Clears the wrong-password counter of every account whose count is above zero and saves all
 * changes in one SaveChanges call, logging at debug level when nothing needs resetting and the
 * number reset otherwise.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace LicenseActivationManager.Application.Common.RecurringTasks.AccountUnlock;

internal class AccountUnlockRecurringTask : IAccountUnlockRecurringTask
{
    private readonly IApplicationDbContext _context;
    private readonly ILogger<AccountUnlockRecurringTask> _logger;

    public AccountUnlockRecurringTask(IApplicationDbContext context, ILogger<AccountUnlockRecurringTask> logger)
    {
        _context = context;
        _logger = logger;
    }

    public async Task ExecuteAsync(CancellationToken cancellationToken)
    {
        // Any account with at least one wrong attempt is selected, not only those past a lockout
        // threshold.
        var lockedAccounts = await _context.Accounts.Where(x => x.WrongPasswordCount > 0).ToListAsync(cancellationToken);

        if (!lockedAccounts.Any())
        {
            _logger.LogDebug("No locked accounts found to unlock.");
            return;
        }

        foreach(var lockedAccount in lockedAccounts)
        {
            lockedAccount.ResetWrongPasswordCount();
        }

        await _context.SaveChangesAsync(cancellationToken);

        _logger.LogInformation("Successfully unlocked {count} accounts.", lockedAccounts.Count);
    }
}
