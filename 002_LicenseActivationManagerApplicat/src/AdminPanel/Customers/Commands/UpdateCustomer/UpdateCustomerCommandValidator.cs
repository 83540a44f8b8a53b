/*
 * Declares the limits checked on an update command's fields. Name must be non-empty, and every
 * other field is checked only for maximum length. Each rule replaces the property name with a
 * dotted key such as common.admin_panel.customer.name.
 */
namespace LicenseActivationManager.Application.AdminPanel.Customers.Commands.UpdateCustomer;

using FluentValidation;

internal class UpdateCustomerCommandValidator : AbstractValidator<UpdateCustomerCommand>
{
    public UpdateCustomerCommandValidator()
    {
        RuleFor(x => x.Id).NotNull();
        // The limit is 128 characters, so a 129-character name fails while a one-character name
        // passes.
        RuleFor(x => x.Name).NotEmpty().MinimumLength(1).MaximumLength(128)
            .WithName("common.admin_panel.customer.name");
        RuleFor(x => x.Email).MaximumLength(128)
            .WithName("common.admin_panel.customer.email");
        RuleFor(x => x.Phone).MaximumLength(32).WithName("common.admin_panel.customer.phone");
        RuleFor(x => x.AddressLinePrimary).MaximumLength(128)
            .WithName("common.admin_panel.customer.address_line_primary");
        RuleFor(x => x.AddressLineSecondary).MaximumLength(128)
            .WithName("common.admin_panel.customer.address_line_secondary");
        RuleFor(x => x.StreetNumber).MaximumLength(32)
            .WithName("common.admin_panel.customer.street_number");
        RuleFor(x => x.PostalCode).MaximumLength(24).WithName("common.admin_panel.customer.postal_code");
        RuleFor(x => x.City).MaximumLength(64).WithName("common.admin_panel.customer.city");
        RuleFor(x => x.StateOrRegion).MaximumLength(64)
            .WithName("common.admin_panel.customer.state_or_region");
        RuleFor(x => x.Country).MaximumLength(64).WithName("common.admin_panel.customer.country");
        // Note allows up to 4096 characters, far more than any other field.
        RuleFor(x => x.Note).MaximumLength(4096).WithName("common.admin_panel.customer.note");
    }
}
