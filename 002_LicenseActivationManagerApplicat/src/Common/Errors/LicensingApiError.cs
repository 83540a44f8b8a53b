/*
 * Error for a failed licensing API call. The reasons are joined with single spaces into one
 * "Reasons" placeholder, so ["a", "b"] becomes "a b".
 */
namespace LicenseActivationManager.Application.Common.Errors;

public class LicensingApiError : ApplicationError
{
    private const string TranslationKey = "application.common.errors.licensing_api_error";

    public LicensingApiError(IEnumerable<string> Reasons) : base(TranslationKey, "Reasons", string.Join(' ', Reasons))
    {
    }
}
