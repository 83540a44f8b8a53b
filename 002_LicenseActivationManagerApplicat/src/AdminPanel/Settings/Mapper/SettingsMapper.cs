/*
 * Maps the Settings entity to the DTOs returned by the settings queries and commands. Mapperly
 * generates the method bodies and matches properties by name, unless a MapProperty attribute names
 * a nested source path.
 */
using Riok.Mapperly.Abstractions;
using LicenseActivationManager.Domain;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadGeneralSettingsQuery;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadAboutUsPageSettings;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadContactUsPageSettings;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadLicenseSettings;

namespace LicenseActivationManager.Application.AdminPanel.Settings.Mapper;

[Mapper]
internal partial class SettingsMapper : ISettingsMapper
{
    public partial GeneralSettingsDto ToGeneralDto(Domain.Settings settings);

    /// <summary>
    /// Each attribute reads a member of the nested AboutUsPage object and writes it to the DTO
    /// member of the same name, so the result holds only that page's values.
    /// </summary>
    [MapProperty(nameof(Domain.Settings.AboutUsPage) + "." + nameof(Domain.PageSettings.Show), nameof(AboutUsPageSettingsDto.Show))]
    [MapProperty(nameof(Domain.Settings.AboutUsPage) + "." + nameof(Domain.PageSettings.Html), nameof(AboutUsPageSettingsDto.Html))]
    public partial AboutUsPageSettingsDto ToAboutUsPageDto(Domain.Settings settings);

    /// <summary>
    /// Same mapping as the About Us method, but the source is the nested ContactUsPage object.
    /// </summary>
    [MapProperty(nameof(Domain.Settings.ContactUsPage) + "." + nameof(Domain.PageSettings.Show), nameof(ContactUsPageSettingsDto.Show))]
    [MapProperty(nameof(Domain.Settings.ContactUsPage) + "." + nameof(Domain.PageSettings.Html), nameof(ContactUsPageSettingsDto.Html))]
    public partial ContactUsPageSettingsDto ToContactUsPageDto(Domain.Settings settings);

    /// <summary>
    /// Only the client license token is mapped explicitly, and it is taken from the nested
    /// LicenseSettings object.
    /// </summary>
    [MapProperty(nameof(Domain.Settings.LicenseSettings) + "." + nameof(Domain.LicenseSettings.ClientLicenseToken), nameof(LicenseSettingsDto.ClientLicenseToken))]
    public partial LicenseSettingsDto ToLicenseDto(Domain.Settings settings);
}
