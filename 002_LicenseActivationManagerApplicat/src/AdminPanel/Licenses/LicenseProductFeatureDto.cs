/*
 * A feature a product offers: its code and readable description.
 */
namespace LicenseActivationManager.Application.AdminPanel.Licenses;

public record LicenseProductFeatureDto(string Code, string Description);
