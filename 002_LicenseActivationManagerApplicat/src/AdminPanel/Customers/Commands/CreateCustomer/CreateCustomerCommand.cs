/*
 * Carries the fields for a new customer. Only Name is required, and all other contact, address and
 * note fields may be null.
 */
using FluentResults;

using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;

using MediatR;

namespace LicenseActivationManager.Application.AdminPanel.Customers.Commands.CreateCustomer;

/// <summary>
/// Tagged with RequiresValidLicense, like the delete-customer command.
/// </summary>
[RequiresValidLicense]
public record CreateCustomerCommand(
    string Name,
    string? Email,
    string? Phone,
    string? AddressLinePrimary,
    string? AddressLineSecondary,
    string? StreetNumber,
    string? PostalCode,
    string? City,
    string? StateOrRegion,
    string? Country,
    string? Note)
    : BaseCommand<Result<CustomerDto>>;
