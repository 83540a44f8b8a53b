/*
 * Builds an ApplicationError from a fixed translation key and a placeholder dictionary holding
 * currentCount and maxCount, so the message can show both numbers.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.CreateAccount;

public class MaxAccountLimitReachedError(int currentCount, int maxCount) : ApplicationError(
    TranslationKey,
    new Dictionary<string, object>
    {
        {"currentCount", currentCount},
        {"maxCount", maxCount} 
    })
{
    private const string TranslationKey = "application.admin_panel.accounts.commands.create_account.max_account_limit_reached_error";
}
