/*
 * Defines the validation error reported when a license's activation key collides with an existing
 * one. It is tied to the ActivationKey property so the message can attach to that field.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Commands.UpdateLicense;

public class LicenseActivationKeyAlreadyExistsError : ApplicationPropertyError
{
    private const string TranslationKey = "application.admin_panel.licenses.commands.update_license.license_activation_key_already_exists_error";

    /// <summary>
    /// The property name comes from nameof on LicenseDto, so renaming that DTO member keeps the
    /// error bound to the right field.
    /// </summary>
    public LicenseActivationKeyAlreadyExistsError() : base(nameof(LicenseDto.ActivationKey), TranslationKey)
    {
    }
}
