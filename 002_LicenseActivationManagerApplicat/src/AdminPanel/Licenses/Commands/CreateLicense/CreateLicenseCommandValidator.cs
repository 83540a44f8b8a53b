/*
 * Rules for CreateLicenseCommand. Product and customer ids must not be Guid.Empty, and the
 * activation key must be non-blank with at most 64 characters. The note is optional, with at most
 * 4096 characters. ExpirationDateTime, Features and Limitations have no rules here, and WithName
 * gives translation keys as field names.
 */
using FluentValidation;
using LicenseActivationManager.Application.Common.ApplicationLicensing;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Commands.CreateLicense;

internal class CreateLicenseCommandValidator : AbstractValidator<CreateLicenseCommand>
{
    public CreateLicenseCommandValidator()
    {
        RuleFor(x => x.ProductId)
            .NotEmpty()
            .WithName("common.admin_panel.license.product");
        
        RuleFor(x => x.CustomerId)
            .NotEmpty()
            .WithName("common.admin_panel.license.customer");
        
        RuleFor(x => x.ActivationKey)
            .NotEmpty()
            .MaximumLength(64)
            .WithName("common.admin_panel.license.activation_key");
        
        RuleFor(x => x.Note)
            .MaximumLength(4096)
            .WithName("common.admin_panel.license.note");
    }
}
