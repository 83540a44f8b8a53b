/*
 * Session error returned when the account exists but is not Active; passes its fixed translation
 * key to ApplicationError.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.Authentication.Commands.AuthenticateSession;

public class AccountInactiveError : ApplicationError
{
    private const string TranslationKey = "application.authentication.commands.authenticate_session.account_inactive_error";

    public AccountInactiveError() : base(TranslationKey)
    {
    }
}
