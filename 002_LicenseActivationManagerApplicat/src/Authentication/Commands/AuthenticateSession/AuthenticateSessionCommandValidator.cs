/*
 * Checks only that Id and IpAddress are non-null; an empty IpAddress string still passes.
 */
using FluentValidation;

namespace LicenseActivationManager.Application.Authentication.Commands.AuthenticateSession;

internal class AuthenticateSessionCommandValidator : AbstractValidator<AuthenticateSessionCommand>
{
	public AuthenticateSessionCommandValidator()
	{
		RuleFor(x => x.Id)
			.NotNull();
		
		RuleFor(x => x.IpAddress)
			.NotNull();
	}
}
