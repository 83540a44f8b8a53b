/*
 * Sets FluentValidation limits on each field of a create-customer command. Name must be present
 * and at most 128 characters. Every optional field has only a maximum length. Each rule's WithName
 * key replaces the property name shown in its error messages.
 */
using FluentValidation;

namespace LicenseActivationManager.Application.AdminPanel.Customers.Commands.CreateCustomer;

internal class CreateCustomerCommandValidator
    : AbstractValidator<CreateCustomerCommand>
{
    public CreateCustomerCommandValidator()
    {
        // NotEmpty rejects null, empty and whitespace-only names, so MinimumLength(1) adds no
        // further restriction.
        RuleFor(x => x.Name)
            .NotEmpty()
            .MinimumLength(1)
            .MaximumLength(128)
            .WithName("common.admin_panel.customer.name");
        // The optional fields have no NotEmpty, and FluentValidation's length rules pass null
        // values, so omitted fields validate.
        RuleFor(x => x.Email)
            .MaximumLength(128)
            .WithName("common.admin_panel.customer.email");
        RuleFor(x => x.Phone)
            .MaximumLength(32)
            .WithName("common.admin_panel.customer.phone");
        RuleFor(x => x.AddressLinePrimary)
            .MaximumLength(128)
            .WithName("common.admin_panel.customer.address_line_primary");
        RuleFor(x => x.AddressLineSecondary)
            .MaximumLength(128)
            .WithName("common.admin_panel.customer.address_line_secondary");
        RuleFor(x => x.StreetNumber)
            .MaximumLength(32)
            .WithName("common.admin_panel.customer.street_number");
        RuleFor(x => x.PostalCode)
            .MaximumLength(24)
            .WithName("common.admin_panel.customer.postal_code");
        RuleFor(x => x.City)
            .MaximumLength(64)
            .WithName("common.admin_panel.customer.city");
        RuleFor(x => x.StateOrRegion)
            .MaximumLength(64)
            .WithName("common.admin_panel.customer.state_or_region");
        RuleFor(x => x.Country)
            .MaximumLength(64)
            .WithName("common.admin_panel.customer.country");
        RuleFor(x => x.Note)
            .MaximumLength(4096)
            .WithName("common.admin_panel.customer.note");
    }
}
