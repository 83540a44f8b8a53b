/*
 * Declares the FluentValidation rules for the delete command, which check only that an account id
 * is supplied.
 */
using FluentValidation;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.DeleteAccount;

internal class DeleteAccountCommandValidator : AbstractValidator<DeleteAccountCommand>
{
    public DeleteAccountCommandValidator()
    {
        RuleFor(x => x.Id)
            .NotNull();
    }
}
