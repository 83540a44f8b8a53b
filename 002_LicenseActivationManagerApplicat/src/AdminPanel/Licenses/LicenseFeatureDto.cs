/*
 * Holds one feature code assigned to a license.
 */
namespace LicenseActivationManager.Application.AdminPanel.Licenses;

public record LicenseFeatureDto(string Code);
