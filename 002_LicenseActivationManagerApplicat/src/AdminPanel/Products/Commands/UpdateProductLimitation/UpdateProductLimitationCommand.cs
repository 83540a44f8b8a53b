/*
 * Declares the licensed command that updates one limitation of a product. It also declares two
 * property errors, attached to MinValue and MaxValue, that each carry an integer into their
 * translation message.
 */
using FluentResults;
using LicenseActivationManager.Application.AdminPanel.Products.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.UpdateProductLimitation;

/// <summary>
/// The value is passed under the "minValue" key, for example 5 for a bound that a license already
/// uses.
/// </summary>
public class LimitationMinValueViolationError(int minValueUsedInLicense) :
	ApplicationPropertyError(
		nameof(UpdateProductLimitationCommand.MinValue),
		"application.admin_panel.products.commands.update_product_limitation.min_value_violation_error",
		"minValue", minValueUsedInLicense
	)
{
	private const string TranslationKey = "application.admin_panel.products.commands.update_product_limitation.min_value_violation_error";
}

public class LimitationMaxValueViolationError(int maxValueUsedInLicense) :
	ApplicationPropertyError(
		nameof(UpdateProductLimitationCommand.MaxValue),
		"application.admin_panel.products.commands.update_product_limitation.max_value_violation_error",
		"maxValue", maxValueUsedInLicense
	)
{
	private const string TranslationKey = "application.admin_panel.products.commands.update_product_limitation.max_value_violation_error";
}

/// <summary>
/// Only ProductId and Code are required. Description, MinValue and MaxValue are nullable, so any of
/// them can be sent as null.
/// </summary>
[RequiresValidLicense]
public record UpdateProductLimitationCommand(
	Guid ProductId,
	string Code,
	string? Description,
	int? MinValue,
	int? MaxValue
) : BaseCommand<Result<ProductLimitationDto>>;
