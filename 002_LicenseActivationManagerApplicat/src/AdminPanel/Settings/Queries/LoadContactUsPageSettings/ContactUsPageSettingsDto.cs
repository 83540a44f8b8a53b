/*
 * Carries the contact-us page's visibility flag and its HTML content to callers.
 */
using System.Diagnostics.CodeAnalysis;

namespace LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadContactUsPageSettings;

[ExcludeFromCodeCoverage]
public record ContactUsPageSettingsDto(bool Show, string Html);
