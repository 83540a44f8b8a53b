/*
 * Adds an Actives collection of GroupDto<bool> entries to a page of LoadedCustomerDto items.
 */
using LicenseActivationManager.Application.Common.Filtering;

namespace LicenseActivationManager.Application.AdminPanel.Customers.Queries;

public class CustomersPageDto : PageDto<LoadedCustomerDto>
{
	public IEnumerable<GroupDto<bool>> Actives { get; set; }
}
