/*
 * Failure returned when the current user tries to delete their own account; unlike the username
 * error, it is tied to no property.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.DeleteAccount;

public class AccountCannotDeleteOwnAccountError : ApplicationError
{
    private const string TranslationKey =
        "application.admin_panel.accounts.commands.delete_account.account_cannot_delete_own_error";

    public AccountCannotDeleteOwnAccountError() : base(TranslationKey, null)
    {
    }
}
