/*
 * Failure returned when the stored license count has reached the allowed maximum. It passes
 * currentCount and maxCount, for example 10 and 10, as named values for the translated message.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Commands.CreateLicense;

public class MaxLicenseLimitReachedError(int currentCount, int maxCount)
    : ApplicationError(TranslationKey, new Dictionary<string, object>
    {
        { "currentCount", currentCount },
        { "maxCount", maxCount }
    })
{
    private const string TranslationKey =
        "application.admin_panel.licenses.commands.create_license.max_license_limit_reached_error";
}
