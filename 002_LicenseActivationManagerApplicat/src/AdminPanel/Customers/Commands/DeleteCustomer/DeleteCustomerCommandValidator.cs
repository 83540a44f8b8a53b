/*
 * Declares the FluentValidation rule for the Id of a delete-customer command.
 */
using FluentValidation;

namespace LicenseActivationManager.Application.AdminPanel.Customers.Commands.DeleteCustomer;

internal class DeleteCustomerCommandValidator
    : AbstractValidator<DeleteCustomerCommand>
{
    public DeleteCustomerCommandValidator()
    {
        RuleFor(x => x.Id)
            .NotNull();
    }
}
