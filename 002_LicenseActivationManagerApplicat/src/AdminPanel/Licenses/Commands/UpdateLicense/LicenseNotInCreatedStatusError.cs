/*
 * Defines the error reported when a license update is refused because the license is not in its
 * created status. It carries only a translation key.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Commands.UpdateLicense;

public class LicenseNotInCreatedStatusError : ApplicationError
{
    private const string TranslationKey = "application.admin_panel.licenses.commands.update_license.license_not_in_created_status_error";

    public LicenseNotInCreatedStatusError() : base(TranslationKey)
    {
    }
}
