/*
 * Rules for ActivateLicenseCommand: the id must not be Guid.Empty, and the note is optional. A
 * null note passes, and a non-null note may have at most 4096 characters.
 */
using FluentValidation;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Commands.ActivateLicense;

internal class ActivateLicenseCommandValidator : AbstractValidator<ActivateLicenseCommand>
{
    public ActivateLicenseCommandValidator()
    {
        RuleFor(x => x.Id)
            .NotEmpty();
        
        RuleFor(x => x.Note)
            .MaximumLength(4096)
            .WithName("common.admin_panel.license.note");
    }
}
