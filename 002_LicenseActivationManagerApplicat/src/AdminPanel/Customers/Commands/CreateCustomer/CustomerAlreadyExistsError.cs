/*
 * A property-level error tied to the command's Name, raised when that customer name is already
 * stored.
 */
using FluentResults;

using LicenseActivationManager.Application.Common.Errors;
using LicenseActivationManager.Client.Exceptions;

namespace LicenseActivationManager.Application.AdminPanel.Customers.Commands.CreateCustomer;

public class CustomerAlreadyExistsError
    : ApplicationPropertyError
{
    const string TranslationKey = "application.admin_panel" +
        ".customers.commands.create_customer.customer_already_exists_error";

    /// <summary>
    /// nameof keeps the property link in step if Name is renamed.
    /// </summary>
    public CustomerAlreadyExistsError()
        : base(
            nameof(CreateCustomerCommand.Name),
            TranslationKey)
    { }
}
