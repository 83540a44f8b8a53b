/*
 * Carries the Guid of one customer as a query answered with a LoadedCustomerDto.
 */
using LicenseActivationManager.Application.Common.Contracts;
namespace LicenseActivationManager.Application.AdminPanel.Customers.Queries.LoadCustomerById;

public record LoadCustomerByIdQuery(Guid Id) : BaseQuery<LoadedCustomerDto>;
