namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.DeleteProduct;

/// <summary>
/// Represents the validation rules for <see cref="DeleteProductCommand"/>.
/// </summary>
internal class DeleteProductCommandValidator : AbstractValidator<DeleteProductCommand>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DeleteProductCommandValidator"/> class.
    /// </summary>
    public DeleteProductCommandValidator()
    {
        // Guid is a value type and can never be null, so this rule never fails; an empty Guid
        // still passes.
        RuleFor(x => x.Id).NotNull();
    }
}
