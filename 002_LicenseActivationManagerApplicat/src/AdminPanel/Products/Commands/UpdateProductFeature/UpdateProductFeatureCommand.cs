/*
 * Carries the product id, feature code and new description for a feature edit; the attribute marks
 * it as requiring a valid license.
 */
using FluentResults;

using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.UpdateProductFeature;

[RequiresValidLicense]
public record UpdateProductFeatureCommand(Guid ProductId, string Code, string Description) : BaseCommand<Result<ProductFeatureDto>>;
