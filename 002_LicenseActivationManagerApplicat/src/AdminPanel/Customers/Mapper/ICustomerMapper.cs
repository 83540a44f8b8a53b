/*
 * Converts Customer entities to DTOs. ToLoadedDto also takes a licenses count supplied by the
 * caller.
 */
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.AdminPanel.Customers.Mapper;

internal interface ICustomerMapper
{
    
    CustomerDto ToDto(Customer customer);

    LoadedCustomerDto ToLoadedDto(Customer customer, int licensesCount);
    
}
