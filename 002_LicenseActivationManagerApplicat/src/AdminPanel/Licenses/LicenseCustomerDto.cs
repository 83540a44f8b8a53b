/*
 * Carries a customer's id and name for admin-panel license views.
 */
namespace LicenseActivationManager.Application.AdminPanel.Licenses;

public record LicenseCustomerDto(
    Guid Id,
    string Name);
