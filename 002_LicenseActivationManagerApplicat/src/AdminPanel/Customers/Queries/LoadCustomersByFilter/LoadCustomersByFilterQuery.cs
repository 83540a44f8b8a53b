/*
 * Query record whose result type is CustomersPageDto, carrying a general Filter and a set of
 * Active flag values.
 */
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Filtering;

namespace LicenseActivationManager.Application.AdminPanel.Customers.Queries.LoadCustomersByFilter;

public record LoadCustomersByFilterQuery(
	IEnumerable<bool> Actives,
	Filter Filter)
	: BaseQuery<CustomersPageDto>;
