/*
 * Requires a non-empty Username and Password, which also rejects whitespace-only strings;
 * IpAddress only has to be non-null, so an empty string passes.
 */
using FluentValidation;

namespace LicenseActivationManager.Application.Authentication.Commands.AuthenticateLogin;

internal class AuthenticateLoginCommandValidator : AbstractValidator<AuthenticateLoginCommand>
{
	public AuthenticateLoginCommandValidator()
	{
		RuleFor(x => x.Username)
			.NotEmpty()
			.WithName("web.admin_panel.authentication.username");
		
		RuleFor(x => x.Password)
			.NotEmpty()
			.WithName("web.admin_panel.authentication.password");
		
		RuleFor(x => x.IpAddress)
			.NotNull();
	}
}
