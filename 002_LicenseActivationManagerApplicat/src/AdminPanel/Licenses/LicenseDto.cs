/*
 * Admin-panel view of one license, bundling its product and customer with status, type, optional
 * expiry, activation details, note, and assigned limitations and features.
 */
using LicenseActivationManager.Domain.Enums;

namespace LicenseActivationManager.Application.AdminPanel.Licenses;

public record LicenseDto(
    Guid Id
    , LicenseProductDto Product
    , LicenseCustomerDto Customer
    , string? ActivationKey
    , ELicenseStatus Status
    , ELicenseType Type
    , DateTimeOffset? ExpirationDateTime
    , string? ActivatedFromIpAddress
    , string? Note
    , IEnumerable<LicenseLimitationDto> Limitations
    , IEnumerable<LicenseFeatureDto> Features
);
