/*
 * Failure bound to the ActivationKey property, returned when another license already has the
 * requested key. It has no message parameters.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Commands.CreateLicense;

public class LicenseActivationKeyAlreadyExistsError()
    : ApplicationPropertyError("ActivationKey", TranslationKey, null)
{
    private const string TranslationKey =
        "application.admin_panel.licenses.commands.create_license.license_activation_key_already_exists_error";
}
