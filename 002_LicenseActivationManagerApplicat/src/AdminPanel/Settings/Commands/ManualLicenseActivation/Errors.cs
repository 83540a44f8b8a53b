/*
 * Defines two errors for manual license activation, both attached to the ClientLicenseToken
 * property and identified by a translation key. The expired error passes the token's expiration
 * and the local time as named message parameters, while the not-changed error passes none.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Settings.Commands.ManualLicenseActivation;

public class ClientLicenseTokenExpiredError : ApplicationPropertyError
{
    private const string TranslationKey = "application.admin_panel.settings.commands.manual_license_activation.client_license_token_expired_error";

    public ClientLicenseTokenExpiredError(DateTimeOffset expirationDateTime, DateTime localDateTime)
        : base("ClientLicenseToken", TranslationKey, new()
        {
            ["ExpirationDateTime"] = expirationDateTime,
            ["LocalDateTime"] = localDateTime
        })
    {
    }
}

public class ClientLicenseTokenNotChangedError : ApplicationPropertyError
{
    private const string TranslationKey = "application.admin_panel.settings.commands.manual_license_activation.client_license_token_not_changed_error";

    public ClientLicenseTokenNotChangedError()
        : base("ClientLicenseToken", TranslationKey, null)
    {
    }
}
