/*
 * Sets input rules checked before the handler runs: the feature code must not be empty and the
 * description may hold at most 4096 characters, with localization keys as display names.
 */
using FluentValidation;

namespace LicenseActivationManager.Application.AdminPanel.Products.Commands.UpdateProductFeature;

internal class UpdateProductFeatureCommandValidator : AbstractValidator<UpdateProductFeatureCommand>
{
    public UpdateProductFeatureCommandValidator()
    {
        RuleFor(x => x.ProductId)
            .NotNull();

        RuleFor(x => x.Code)
            .NotEmpty()
            .WithName("common.admin_panel.product.feature.code");

        RuleFor(x => x.Description)
            .MaximumLength(4096)
            .WithName("common.admin_panel.product.feature.description");
    }
}
