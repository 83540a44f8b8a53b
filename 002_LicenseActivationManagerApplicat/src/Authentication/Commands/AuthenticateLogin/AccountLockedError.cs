/*
 * Login error returned when the wrong-password count has reached the configured limit; passes its
 * fixed translation key to ApplicationError.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.Authentication.Commands.AuthenticateLogin;

public class AccountLockedError : ApplicationError
{
    private const string TranslationKey = "application.authentication.commands.authenticate_login.account_locked_error";

    public AccountLockedError() : base(TranslationKey)
    {
    }
}
