/*
 * Product data as loaded for the admin panel: every ProductDto field is passed through unchanged,
 * plus a count of licenses for the product.
 */
using LicenseActivationManager.Application.Common.Errors;


namespace LicenseActivationManager.Application.AdminPanel.Products;

public record LoadedProductDto(
    Guid Id,
    string Name,
    string Description,
    string PrivateKey,
    string PublicKey,
    IEnumerable<ProductFeatureDto> Features,
    List<ProductLimitationDto> Limitations,
    bool Active,
    int LicensesCount)
    : ProductDto(
        Id,
        Name,
        Description,
        PrivateKey,
        PublicKey,
        Features,
        Limitations,
        Active)
{
}
