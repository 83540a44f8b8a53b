using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProductFeature;

/// <summary>
/// Represents a command to delete a feature from a product.
/// </summary>
/// <param name="ProductId">The unique identifier of the product.</param>
/// <param name="Code">The code of the feature to remove.</param>
[RequiresValidLicense]
public record DeleteProductFeatureCommand(Guid ProductId, string Code) : BaseCommand<Result>;
