/*
 * Immutable record holding one customer's identity, contact and address fields, a free-text note
 * and an Active flag.
 */
namespace LicenseActivationManager.Application.AdminPanel.Customers;

public record CustomerDto(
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
	bool Active);
