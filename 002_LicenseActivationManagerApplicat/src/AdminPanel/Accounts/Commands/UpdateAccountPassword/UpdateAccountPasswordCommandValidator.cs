/*
 * Declares input rules for a password change: both fields must be non-empty, and the repeat must
 * equal the password. The password length is checked by a rule that is given the database context.
 */
using FluentValidation;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Validators;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.UpdateAccountPassword;

internal class UpdateAccountPasswordCommandValidator : AbstractValidator<UpdateAccountPasswordCommand>
{
    public UpdateAccountPasswordCommandValidator(IApplicationDbContext context)
    {
        RuleFor(x => x.Id)
            .NotNull();

        RuleFor(x => x.Password)
            .NotEmpty()
            .ValidPasswordLength(context)
            .WithName("common.admin_panel.account.password");

        RuleFor(x => x.RepeatPassword)
            .NotEmpty()
            .Equal(x => x.Password)
            .WithName("common.admin_panel.account.repeat_password");
    }
}
