/*
 * Adds a LicensesCount to the customer record, passing every shared field through to the
 * CustomerDto base constructor.
 */
namespace LicenseActivationManager.Application.AdminPanel.Customers;

/// <summary>
/// Because record equality includes the runtime type, a LoadedCustomerDto never equals a
/// CustomerDto with identical shared fields.
/// </summary>
public record LoadedCustomerDto(
	Guid Id,
	string Name,
	string Email,
	string Phone,
	string AddressLinePrimary,
	string AddressLineSecondary,
	string StreetNumber,
	string PostalCode,
	string City,
	string StateOrRegion,
	string Country,
	string Note,
	bool Active,
	int LicensesCount)
	: CustomerDto(
		Id,
		Name,
		Email,
		Phone,
		AddressLinePrimary,
		AddressLineSecondary,
		StreetNumber,
		PostalCode,
		City,
		StateOrRegion,
		Country,
		Note,
		Active);
