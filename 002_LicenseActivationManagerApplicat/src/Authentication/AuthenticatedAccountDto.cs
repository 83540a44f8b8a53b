/*
 * Account identity fields returned to callers after a successful authentication.
 */
namespace LicenseActivationManager.Application.Authentication;

public record AuthenticatedAccountDto(
	Guid Id,
	string DisplayName,
	string Username);
