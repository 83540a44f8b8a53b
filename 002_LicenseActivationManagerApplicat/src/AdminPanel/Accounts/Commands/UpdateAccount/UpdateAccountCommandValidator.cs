/*
 * Declares input rules for account updates: a display name of 1 to 48 characters and a username of
 * 1 to 32 characters. Each field is named with a key string for its messages.
 */
using FluentValidation;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.UpdateAccount;

internal class UpdateAccountCommandValidator : AbstractValidator<UpdateAccountCommand>
{
    public UpdateAccountCommandValidator()
    {
        RuleFor(x => x.Id)
            .NotNull();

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
    }
}
