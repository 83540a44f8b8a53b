/*
 * Flags telling the navbar whether to link the about-us and contact-us pages.
 */
namespace LicenseActivationManager.Application.PublicPages.Queries.LoadNavbarSettings;

public record NavbarSettingsDto(bool ShowAboutUsPage, bool ShowContactUsPage);
