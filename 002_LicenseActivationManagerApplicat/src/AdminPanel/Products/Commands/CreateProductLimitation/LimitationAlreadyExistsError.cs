/*
 * Failure bound to the Code property when a product already has a limitation with that code.
 */
using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProductLimitation;

public class LimitationAlreadyExistsError() : ApplicationPropertyError(
    "Code",
    TranslationKey)
{
    private const string TranslationKey = "application.admin_panel.products.commands.create_product_limitation.limitation_already_exists_error";
}
