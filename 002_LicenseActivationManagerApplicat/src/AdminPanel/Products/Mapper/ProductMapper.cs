/*
 * Builds the admin-panel DTOs for products, their features and their limitations. The product DTOs
 * reuse the feature and limitation overloads for their nested lists.
 */
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.AdminPanel.Products.Mapper;

internal class ProductMapper : IProductMapper
{
	public ProductDto ToDto(Product product)
	{
		return new ProductDto(
			product.Id,
			product.Name,
			product.Description,
			product.PrivateKey,
			product.PublicKey,
			product.Features.Select(x => ToDto(x)).ToList(),
			product.Limitations.Select(x => ToDto(x)).ToList(),
			product.Active
		);
	}

	/// <summary>
	/// Takes the license count from the caller, which computes it in its query.
	/// </summary>
	public LoadedProductDto ToLoadedDto(Product product, int licensesCount)
	{
		return new LoadedProductDto(
			product.Id,
			product.Name,
			product.Description,
			product.PrivateKey,
			product.PublicKey,
			product.Features.Select(x => ToDto(x)).ToList(),
			product.Limitations.Select(x => ToDto(x)).ToList(),
			product.Active,
			licensesCount
		);
	}

	/// <summary>
	/// The null-forgiving operator only silences the compiler warning, so a null Description is
	/// still passed on as null.
	/// </summary>
	public ProductFeatureDto ToDto(ProductFeature feature) => new ProductFeatureDto(feature.Code, feature.Description!);

	public ProductLimitationDto ToDto(ProductLimitation limitation) =>
		new ProductLimitationDto(limitation.Code, limitation.Description, limitation.MinValue, limitation.MaxValue);
}
