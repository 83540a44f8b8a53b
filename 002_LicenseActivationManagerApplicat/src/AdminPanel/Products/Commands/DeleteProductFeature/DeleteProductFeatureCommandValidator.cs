namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProductFeature;

/// <summary>
/// Represents the validation rules for <see cref="DeleteProductFeatureCommand"/>.
/// </summary>
internal class DeleteProductFeatureCommandValidator : AbstractValidator<DeleteProductFeatureCommand>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DeleteProductFeatureCommandValidator"/> class.
    /// </summary>
    public DeleteProductFeatureCommandValidator()
    {
        // A Guid is never null, so this check cannot fail.
        RuleFor(x => x.ProductId).NotNull();
        // The translation key replaces the property name in the validation message.
        RuleFor(x => x.Code).NotEmpty().WithName("common.admin_panel.product.feature.code");
    }
}
