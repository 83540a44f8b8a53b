/*
 * Asks for the customer with the given Id to be deleted, and returns a plain Result with no
 * payload.
 */
using System;

using FluentResults;

using FluentValidation;

using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.Contracts;

using MediatR;

namespace LicenseActivationManager.Application.AdminPanel.Customers.Commands.DeleteCustomer;

[RequiresValidLicense]
public record DeleteCustomerCommand(Guid Id)
    : BaseCommand<Result>;
