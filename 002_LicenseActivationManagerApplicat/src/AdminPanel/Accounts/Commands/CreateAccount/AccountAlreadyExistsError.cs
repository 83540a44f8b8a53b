/*
 * Signals that a requested username is already taken, and ties the failure to the Username
 * property so it can be shown against that field.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.CreateAccount;

public class AccountAlreadyExistsError : ApplicationPropertyError
{
    private const string TranslationKey =
        "application.admin_panel.accounts.commands.create_account.account_already_exists_error";

    public AccountAlreadyExistsError() : base(nameof(CreateAccountCommand.Username), TranslationKey, null)
    {
    }
}
