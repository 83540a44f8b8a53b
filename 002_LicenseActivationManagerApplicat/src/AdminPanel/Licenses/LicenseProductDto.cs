/*
 * Describes a product by id and name, with the features and limitations it offers.
 */
namespace LicenseActivationManager.Application.AdminPanel.Licenses;

public record LicenseProductDto(
    Guid Id
    , string Name
    , IEnumerable<LicenseProductFeatureDto> Features
    , IEnumerable<LicenseProductLimitationDto> Limitations
);
