/*
 * Error for an expired license. The local expiration time is stored as the
 * "LocalExpirationDateTime" placeholder used in translation.
 */
namespace LicenseActivationManager.Application.Common.Errors;

public class ApplicationLicenseExpiredError : ApplicationError
{
    private const string TranslationKey = "application.common.errors.license_expired_error";
    
    public ApplicationLicenseExpiredError(DateTime localExpirationDateTime) : base(
        TranslationKey, "LocalExpirationDateTime", localExpirationDateTime)
    {
    }
}
