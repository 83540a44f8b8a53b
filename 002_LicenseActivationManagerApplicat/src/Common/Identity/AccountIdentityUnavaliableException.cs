/*
 * Exception with a fixed message for requests started by the application or an anonymous user,
 * where no account identity exists.
 */
namespace LicenseActivationManager.Application.Common.Identity;

[Serializable]
public class AccountIdentityUnavaliableException : Exception
{
    public AccountIdentityUnavaliableException() : base("Identity provider is unable to provide account identity because request was started by application or by an anonymous user !")
    {
    }
}
