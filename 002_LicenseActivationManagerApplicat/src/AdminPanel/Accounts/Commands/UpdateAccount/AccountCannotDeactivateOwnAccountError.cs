/*
 * Defines a general application error that names no property and carries only a fixed translation
 * key, so callers get a message that is not tied to any field.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.UpdateAccount;

public class AccountCannotDeactivateOwnAccountError : ApplicationError
{
    private const string TranslationKey = "application.admin_panel.accounts.commands.update_account.account_cannot_deactivate_own_error";

    public AccountCannotDeactivateOwnAccountError()
        : base(TranslationKey) { }
}
