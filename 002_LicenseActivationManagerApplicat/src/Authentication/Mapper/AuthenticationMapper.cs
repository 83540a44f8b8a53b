/*
 * Copies an Account's Id, DisplayName and Username into the DTO that both authentication handlers
 * return.
 */
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.Authentication.Mapper;

internal class AuthenticationMapper : IAuthenticationMapper
{
	public AuthenticatedAccountDto ToDto(Account account)
	{
		return new AuthenticatedAccountDto(
			account.Id,
			account.DisplayName,
			account.Username);
	}
}
