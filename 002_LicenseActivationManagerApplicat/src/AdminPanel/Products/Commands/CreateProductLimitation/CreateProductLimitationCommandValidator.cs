/*
 * Sets the input rules for limitation creation: the code and description lengths match those for
 * features, and the minimum must not exceed the maximum.
 */
using FluentValidation;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProductLimitation;

internal class CreateProductLimitationCommandValidator : AbstractValidator<CreateProductLimitationCommand>
{
    public CreateProductLimitationCommandValidator()
    {
        RuleFor(x => x.ProductId).NotNull();
        RuleFor(x => x.Code)
            .NotEmpty()
            .MinimumLength(1)
            .MaximumLength(64)
            .WithName("common.admin_panel.product.limitation.code");
        RuleFor(x => x.Description)
            .MaximumLength(1024 * 4)
            .WithName("common.admin_panel.product.limitation.description");
        // Checked only when both bounds are set: min 10 with max 5 fails, min 5 with max 5 passes,
        // and min 10 with no max passes.
        RuleFor(x => x.MinValue)
            .LessThanOrEqualTo(x => x.MaxValue)
            .When(x => x.MinValue.HasValue && x.MaxValue.HasValue)
            .WithName("common.admin_panel.product.limitation.min_value");
    }
}
