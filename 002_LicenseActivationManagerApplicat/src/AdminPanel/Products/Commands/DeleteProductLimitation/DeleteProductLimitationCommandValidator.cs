namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProductLimitation;

/// <summary>
/// Represents the validation rules for <see cref="DeleteProductLimitationCommand"/>.
/// </summary>
internal class DeleteProductLimitationCommandValidator : AbstractValidator<DeleteProductLimitationCommand>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DeleteProductLimitationCommandValidator"/> class.
    /// </summary>
    public DeleteProductLimitationCommandValidator()
    {
        // Guid cannot be null, so this rule always passes, including for an empty Guid.
        RuleFor(x => x.ProductId).NotNull();
        // WithName takes a translation key, which replaces the property name in the validation
        // message.
        RuleFor(x => x.Code).NotEmpty().WithName("common.admin_panel.product.limitation.code");
    }
}
