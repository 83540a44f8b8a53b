/*
 * A product limitation's code and description, with optional lower and upper bounds.
 */
namespace LicenseActivationManager.Application.AdminPanel.Licenses;

public record LicenseProductLimitationDto(string Code, string Description, int? MinValue, int? MaxValue);
