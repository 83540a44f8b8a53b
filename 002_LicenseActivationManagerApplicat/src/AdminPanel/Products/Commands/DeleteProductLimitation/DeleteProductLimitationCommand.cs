using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProductLimitation;

/// <summary>
/// Represents a command to delete a limitation from a product.
/// </summary>
/// <param name="ProductId">The unique identifier of the product.</param>
/// <param name="Code">The code of the limitation to remove.</param>
[RequiresValidLicense]
public record DeleteProductLimitationCommand(Guid ProductId, string Code) : BaseCommand<Result>;
