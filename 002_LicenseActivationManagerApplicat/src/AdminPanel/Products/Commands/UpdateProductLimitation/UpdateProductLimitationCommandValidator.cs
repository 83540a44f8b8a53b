/*
 * Validates limitation edits before the handler runs: non-empty code, a description of at most
 * 4096 characters, and bounds that do not cross.
 */
using FluentValidation;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.UpdateProductLimitation;

internal class UpdateProductLimitationCommandValidator : AbstractValidator<UpdateProductLimitationCommand>
{
    public UpdateProductLimitationCommandValidator()
    {
        RuleFor(x => x.ProductId)
            .NotNull();

        RuleFor(x => x.Code)
            .NotEmpty()
            .WithName("common.admin_panel.product.limitation.code");

        RuleFor(x => x.Description)
            .MaximumLength(4096)
            .WithName("common.admin_panel.product.limitation.description");

        // Compared only when both bounds are set: Min 10 with Max 5 fails, while Min 10 with no
        // Max passes.
        RuleFor(x => x.MinValue)
            .LessThanOrEqualTo(x => x.MaxValue)
            .When(x => x.MinValue.HasValue && x.MaxValue.HasValue)
            .WithName("common.admin_panel.product.limitation.min_value");
    }
}
