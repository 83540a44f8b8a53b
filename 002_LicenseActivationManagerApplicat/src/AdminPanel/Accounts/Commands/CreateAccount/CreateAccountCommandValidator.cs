/*
 * Validates a CreateAccountCommand with FluentValidation, requiring a display name of up to 48
 * characters, a username of up to 32, a non-empty password, and a repeated password equal to it.
 * Each rule's WithName sets a translation-style key as the property's display name.
 */
using FluentValidation;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Validators;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.CreateAccount;

internal class CreateAccountCommandValidator : AbstractValidator<CreateAccountCommand>
{

    public CreateAccountCommandValidator(IApplicationDbContext context)
    {
        RuleFor(x => x.DisplayName)
            .NotEmpty()
            .MinimumLength(1)
            .MaximumLength(48)
            .WithName("common.admin_panel.account.display_name");

        RuleFor(x => x.Username)
            .NotEmpty()
            .MinimumLength(1)
            .MaximumLength(32)
            .WithName("common.admin_panel.account.username");

        // The password length limits are not fixed here. The ValidPasswordLength extension
        // receives the injected context and applies its own check.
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
