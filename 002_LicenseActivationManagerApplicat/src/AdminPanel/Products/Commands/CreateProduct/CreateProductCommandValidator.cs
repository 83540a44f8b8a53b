namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProduct;

/// <summary>
/// Represents the validation rules for <see cref="CreateProductCommand"/>.
/// </summary>
internal class CreateProductCommandValidator : AbstractValidator<CreateProductCommand>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateProductCommandValidator"/> class.
    /// </summary>
    public CreateProductCommandValidator()
    {
        // NotEmpty already rejects empty and whitespace-only names, so MinimumLength(1) adds no
        // further constraint; the maximum is 64 characters.
        RuleFor(x => x.Name).NotEmpty().MinimumLength(1).MaximumLength(64).WithName("common.admin_panel.product.name");
        // Description has no emptiness rule, so an empty description is accepted up to 4096
        // characters.
        RuleFor(x => x.Description).MaximumLength(4096).WithName("common.admin_panel.product.description");
    }
}
