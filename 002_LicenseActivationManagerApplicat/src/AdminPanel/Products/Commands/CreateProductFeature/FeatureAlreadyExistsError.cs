/*
 * Failure bound to the Code property when a product already has a feature with that code.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProductFeature;

public class FeatureAlreadyExistsError() : ApplicationPropertyError(
    "Code",
    TranslationKey)
{
    private const string TranslationKey = "application.admin_panel.products.commands.create_product_feature.feature_already_exists_error";
}
