/*
 * Failure for activating a license that is already Activated. It has a translation key but no
 * message parameters.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Commands.ActivateLicense;

public class LicenseAlreadyActivatedError()
    : ApplicationError(TranslationKey, null)
{
    private const string TranslationKey =
        "application.admin_panel.licenses.commands.activate_license.license_already_activated_error";
}
