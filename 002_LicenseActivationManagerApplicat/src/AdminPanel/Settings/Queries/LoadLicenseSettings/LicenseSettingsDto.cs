/*
 * Carries the client license token, which may be null.
 */
using System.Diagnostics.CodeAnalysis;

namespace LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadLicenseSettings;

[ExcludeFromCodeCoverage]
public record LicenseSettingsDto(string? ClientLicenseToken);
