/*
 * Carries the wrong-password limit and the allowed password length range as plain integers.
 */
using System.Diagnostics.CodeAnalysis;

namespace LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadGeneralSettingsQuery;

[ExcludeFromCodeCoverage]
public record GeneralSettingsDto(int MaxWrongPasswordCount, int MinPasswordLength, int MaxPasswordLength);
