using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Errors;
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProduct;

/// <summary>
/// Represents a command to create a new product.
/// </summary>
/// <param name="Name">The unique name of the product.</param>
/// <param name="Description">The description of the product.</param>
[RequiresValidLicense]
public record CreateProductCommand(string Name, string Description) : BaseCommand<Result<ProductDto>>;
