/*
 * Splits one Domain.Settings entity into four page-specific DTOs: general, about-us page,
 * contact-us page and license settings. The Domain prefix is needed because, inside this
 * namespace, a bare Settings would resolve to the enclosing AdminPanel.Settings namespace.
 */
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadAboutUsPageSettings;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadContactUsPageSettings;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadGeneralSettingsQuery;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadLicenseSettings;
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.AdminPanel.Settings.Mapper;

public interface ISettingsMapper
{
    
    GeneralSettingsDto ToGeneralDto(Domain.Settings settings);

    AboutUsPageSettingsDto ToAboutUsPageDto(Domain.Settings settings);

    ContactUsPageSettingsDto ToContactUsPageDto(Domain.Settings settings);

    LicenseSettingsDto ToLicenseDto(Domain.Settings settings);
    
}
