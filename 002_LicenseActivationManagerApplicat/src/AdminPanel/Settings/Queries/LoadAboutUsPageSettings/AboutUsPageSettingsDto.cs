/*
 * A read-only snapshot of the About Us page's visibility flag and HTML.
 */
namespace LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadAboutUsPageSettings;

public record AboutUsPageSettingsDto(
    bool Show,
    string Html);
