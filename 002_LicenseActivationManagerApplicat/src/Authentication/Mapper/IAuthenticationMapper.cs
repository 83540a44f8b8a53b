/*
 * Contract turning an Account entity into an AuthenticatedAccountDto.
 */
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.Authentication.Mapper;

public interface IAuthenticationMapper
{
    
    AuthenticatedAccountDto ToDto(Account account);
    
}
