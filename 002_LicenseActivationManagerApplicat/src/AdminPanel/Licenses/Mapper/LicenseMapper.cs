/*
 * Converts License and Product domain entities into the admin panel DTOs. The license overload
 * calls the product, limitation and feature overloads for its nested parts. Every navigation it
 * reads must already be loaded by the caller, including Customer and the product's own features
 * and limitations.
 */
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Mapper;

internal class LicenseMapper : ILicenseMapper
{
    public LicenseDto ToDto(License license)
    {
        // The customer is reduced to its Id and Name, and both child collections are copied into
        // new lists.
        return new LicenseDto(
            license.Id,
            ToDto(license.Product),
            new LicenseCustomerDto(license.Customer.Id, license.Customer.Name),
            license.ActivationKey,
            license.Status,
            license.Type,
            license.ExpirationDateTime,
            license.ActivatedFromIpAddress,
            license.Note,
            license.Limitations.Select(x => ToDto(x)).ToList(),
            license.Features.Select(x => ToDto(x)).ToList());
    }

    /// <summary>
    /// The product's feature and limitation definitions are flattened into their own DTO types, and
    /// limitations keep their MinValue and MaxValue range.
    /// </summary>
    public LicenseProductDto ToDto(Product product)
    {
        return new LicenseProductDto(
            product.Id,
            product.Name,
            product.Features.Select(x => new LicenseProductFeatureDto(x.Code, x.Description)).ToList(),
            product.Limitations.Select(x => new LicenseProductLimitationDto(x.Code, x.Description, x.MinValue, x.MaxValue)).ToList());
    }

    /// <summary>
    /// Only the code and the license's chosen value are copied, not the product-level range.
    /// </summary>
    public LicenseLimitationDto ToDto(LicenseLimitation limitation)
    {
        return new LicenseLimitationDto(limitation.Code, limitation.Value);
    }

    public LicenseFeatureDto ToDto(LicenseFeature feature)
    {
        return new LicenseFeatureDto(feature.Code);
    }
}
