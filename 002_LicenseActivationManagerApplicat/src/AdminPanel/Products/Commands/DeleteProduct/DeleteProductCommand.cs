using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProduct;

/// <summary>
/// Represents a command to delete a product.
/// </summary>
/// <param name="Id">The unique identifier of the product to delete.</param>
[RequiresValidLicense]
public record DeleteProductCommand(Guid Id) : BaseCommand<Result>;
