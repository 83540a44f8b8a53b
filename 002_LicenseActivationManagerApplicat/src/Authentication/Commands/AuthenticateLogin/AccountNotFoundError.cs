/*
 * Login error returned when no account has the given username; passes its fixed translation key to
 * ApplicationError.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.Authentication.Commands.AuthenticateLogin;

public class AccountNotFoundError : ApplicationError
{
    private const string TranslationKey = "application.authentication.commands.authenticate_login.account_not_found_error";

    public AccountNotFoundError() : base(TranslationKey)
    {
    }
}
