using LicenseActivationManager.Application.Common.Errors;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProductFeature;

/// <summary>
/// Error that occurs when trying to delete a feature that is used in a license.
/// </summary>
public class FeatureUsedInLicenseError() : ApplicationError(TranslationKey)
{
    /// <summary>
    /// Must match an entry in the translation resources.
    /// </summary>
    private const string TranslationKey = "application.admin_panel.products.commands.delete_product_feature.feature_used_in_license_error";
}
