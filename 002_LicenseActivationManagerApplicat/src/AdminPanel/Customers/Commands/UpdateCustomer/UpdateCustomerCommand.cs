/*
 * Carries the Id of the customer to change and a replacement value for every editable field,
 * including the active flag, all applied together by the handler.
 */
namespace LicenseActivationManager.Application.AdminPanel.Customers.Commands.UpdateCustomer;

using Common.ApplicationLicensing;
using Common.Contracts;
using FluentResults;

[RequiresValidLicense]
public record UpdateCustomerCommand(Guid Id, string Name, string Email, string Phone, string AddressLinePrimary,
    string AddressLineSecondary, string StreetNumber, string PostalCode, string City, string StateOrRegion,
    string Country, string Note, bool Active) : BaseCommand<Result<CustomerDto>>;
