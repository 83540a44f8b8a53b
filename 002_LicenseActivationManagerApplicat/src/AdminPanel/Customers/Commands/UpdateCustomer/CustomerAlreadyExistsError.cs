namespace LicenseActivationManager.Application.AdminPanel.Customers.Commands.UpdateCustomer;

using Common.Errors;

/// <summary>
///     Represents an application error that indicates a customer with the same name already exists.
///     This error is typically raised when attempting to create or rename a customer to a name that is already in use by
///     another customer.
/// </summary>
public class CustomerAlreadyExistsError : ApplicationPropertyError
{
    /// <summary>
    /// The message is a translation key resolved elsewhere, not display text.
    /// </summary>
    private const string TranslationKey =
        "application.admin_panel.customers.commands.update_customer.customer_already_exists_error";

    /// <summary>
    ///     Initializes a new instance of the <see cref="CustomerAlreadyExistsError" /> class with a predefined error message.
    /// </summary>
    public CustomerAlreadyExistsError() : base(nameof(UpdateCustomerCommand.Name), TranslationKey, null)
    {
    }
}
