/*
 * Records carrying a product for the admin panel: name, description, private and public key
 * strings, active flag, feature codes and limitation codes with optional bounds.
 */
namespace LicenseActivationManager.Application.AdminPanel.Products
{
    public record ProductDto(Guid Id, string Name, string Description, string PrivateKey, string PublicKey, IEnumerable<ProductFeatureDto> Features, List<ProductLimitationDto> Limitations, bool Active);
    public record ProductFeatureDto(string Code, string Description);
    public record ProductLimitationDto(string Code, string Description, int? MinValue, int? MaxValue);
}
