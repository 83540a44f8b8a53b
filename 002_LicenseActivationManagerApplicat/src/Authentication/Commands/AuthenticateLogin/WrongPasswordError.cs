/*
 * Login error returned when the password does not verify against the stored hash; passes its fixed
 * translation key to ApplicationError.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.Authentication.Commands.AuthenticateLogin;

public class WrongPasswordError : ApplicationError
{
    private const string TranslationKey = "application.authentication.commands.authenticate_login.wrong_password_error";

    public WrongPasswordError() : base(TranslationKey)
    {
    }
}
