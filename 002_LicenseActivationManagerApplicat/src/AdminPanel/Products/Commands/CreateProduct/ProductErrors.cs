using LicenseActivationManager.Application.Common.Errors;
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProduct;

/// <summary>
/// Error that occurs when trying to create a product that already exists.
/// </summary>
public class ProductAlreadyExistsError() : ApplicationPropertyError(nameof(Product.Name), TranslationKey)
{
    /// <summary>
    /// Attached to the Name property so the client can show it beside the name field.
    /// </summary>
    private const string TranslationKey = "application.admin_panel.products.commands.create_product.product_already_exists_error";
}

/// <summary>
/// Error that occurs when trying to create a product while the maximum number of products has been reached.
/// </summary>
public class MaxProductLimitReachedError(int currentCount, int maxCount) : ApplicationError(TranslationKey, new Dictionary<string, object>
{
    { "currentCount", currentCount },
    { "maxCount", maxCount }
})
{
    // The currentCount and maxCount arguments are passed as parameters for the translated message.
    private const string TranslationKey = "application.admin_panel.products.commands.create_product.max_product_limit_reached_error";
}
