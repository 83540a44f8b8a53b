/*
 * Builds a property-level application error bound to the domain account's Username member,
 * carrying a fixed translation key rather than literal message text.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.UpdateAccount;

public class AccountAlreadyExistsError : ApplicationPropertyError
{
    private const string TranslationKey = "application.admin_panel.accounts.commands.update_account.account_already_exists_error";

    /// <summary>
    /// Because nameof yields "Username", renaming that domain property also changes the property
    /// name this error reports.
    /// </summary>
    public AccountAlreadyExistsError()
        : base(nameof(Domain.Account.Username), TranslationKey) { }
}
