/*
 * Identifies an account by Id for re-authentication; IpAddress is used only in log messages.
 */
using FluentResults;
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.Authentication.Commands.AuthenticateSession;

public record AuthenticateSessionCommand(
	Guid Id,
	string IpAddress) : BaseCommand<Result<AuthenticatedAccountDto>>;
