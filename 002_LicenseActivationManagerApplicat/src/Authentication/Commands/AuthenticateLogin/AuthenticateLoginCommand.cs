/*
 * Carries login credentials plus the caller's IP address, which the handler writes only to logs.
 */
using FluentResults;
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.Authentication.Commands.AuthenticateLogin;

public record AuthenticateLoginCommand(
	string Username,
	string Password,
	string IpAddress) : BaseCommand<Result<AuthenticatedAccountDto>>;
