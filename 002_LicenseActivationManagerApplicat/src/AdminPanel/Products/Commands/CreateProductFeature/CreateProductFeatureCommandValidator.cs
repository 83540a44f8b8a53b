/*
 * Sets the input rules for feature creation: a non-empty code of at most 64 characters, and a
 * description of at most 4096 characters.
 */
using FluentValidation;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.CreateProductFeature;

internal class CreateProductFeatureCommandValidator : AbstractValidator<CreateProductFeatureCommand>
{
    public CreateProductFeatureCommandValidator()
    {
        RuleFor(x => x.ProductId).NotNull();
        RuleFor(x => x.Code)
            .NotEmpty()
            .MinimumLength(1)
            .MaximumLength(64)
            .WithName("common.admin_panel.product.feature.code");
        RuleFor(x => x.Description)
            .MaximumLength(1024 * 4)
            .WithName("common.admin_panel.product.feature.description");
    }
}
