/*
 * Session error returned when no account has the given Id; passes its fixed translation key to
 * ApplicationError.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.Authentication.Commands.AuthenticateSession;

public class AccountNotFoundError : ApplicationError
{
    private const string TranslationKey = "application.authentication.commands.authenticate_session.account_not_found_error";

    public AccountNotFoundError() : base(TranslationKey)
    {
    }
}
