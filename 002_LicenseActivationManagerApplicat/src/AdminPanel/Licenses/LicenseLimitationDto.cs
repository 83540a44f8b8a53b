/*
 * Pairs a limitation code with the integer value set on a license.
 */
namespace LicenseActivationManager.Application.AdminPanel.Licenses;

public record LicenseLimitationDto(string Code, int Value);
