using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProductLimitation;

/// <summary>
/// Error that occurs when trying to delete a limitation that is used in a license.
/// </summary>
public class LimitationUsedInLicenseError() : ApplicationError(TranslationKey)
{
    /// <summary>
    /// The key is resolved by translation; changing it breaks the lookup of the message text.
    /// </summary>
    private const string TranslationKey = "application.admin_panel.products.commands.delete_product_limitation.limitation_used_in_license_error";
}
