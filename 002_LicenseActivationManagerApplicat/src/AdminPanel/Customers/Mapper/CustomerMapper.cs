/*
 * Copies a domain customer's identity, contact, address, note and active fields into response
 * objects, field by field. ToDto serves the update command. ToLoadedDto also takes a license
 * count, which the caller must compute, as the load-by-Id query does.
 */
namespace LicenseActivationManager.Application.AdminPanel.Customers.Mapper;

using Domain;

internal class CustomerMapper : ICustomerMapper
{
    public CustomerDto ToDto(Customer customer)
    {
        return new CustomerDto(customer.Id, customer.Name, customer.Email, customer.Phone,
            customer.AddressLinePrimary, customer.AddressLineSecondary, customer.StreetNumber,
            customer.PostalCode, customer.City, customer.StateOrRegion, customer.Country, customer.Note,
            customer.Active);
    }

    public LoadedCustomerDto ToLoadedDto(Customer customer, int licenseCount)
    {
        return new LoadedCustomerDto(customer.Id, customer.Name, customer.Email, customer.Phone,
            customer.AddressLinePrimary, customer.AddressLineSecondary, customer.StreetNumber,
            customer.PostalCode, customer.City, customer.StateOrRegion, customer.Country, customer.Note,
            customer.Active, licenseCount);
    }
}
