/*
 * Maps License, Product, LicenseLimitation and LicenseFeature entities to license-side DTOs
 * through ToDto overloads chosen by argument type.
 */
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Mapper;

public interface ILicenseMapper
{
    
    LicenseDto ToDto(License license);

    LicenseProductDto ToDto(Product product);

    LicenseLimitationDto ToDto(LicenseLimitation limitation);

    LicenseFeatureDto ToDto(LicenseFeature feature);
    
}
