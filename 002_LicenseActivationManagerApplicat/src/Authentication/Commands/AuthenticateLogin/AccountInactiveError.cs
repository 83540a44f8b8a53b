/*
 * Login error returned when the password matched but the account is not Active; passes its fixed
 * translation key to ApplicationError.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.Authentication.Commands.AuthenticateLogin;

public class AccountInactiveError : ApplicationError
{
    private const string TranslationKey = "application.authentication.commands.authenticate_login.account_inactive_error";

    public AccountInactiveError() : base(TranslationKey)
    {
    }
}
