/*
 * Maps Product, ProductFeature and ProductLimitation entities to DTOs. ToLoadedDto also takes a
 * licenses count supplied by the caller.
 */
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.AdminPanel.Products.Mapper;

public interface IProductMapper
{
    
    ProductDto ToDto(Product product);

    LoadedProductDto ToLoadedDto(Product product, int licensesCount);
    
    ProductFeatureDto ToDto(ProductFeature feature);

    ProductLimitationDto ToDto(ProductLimitation limitation);

}
