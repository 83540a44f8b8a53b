/*
 * Re-authenticates an account by its Id and returns the same DTO as the login handler. It checks
 * only that the account exists and is Active. The wrong-password count is not consulted, so no
 * lockout applies here, and nothing is saved. Each failure logs a warning with the IP address.
 */
using FluentResults;
using LicenseActivationManager.Application.Authentication.Mapper;
using LicenseActivationManager.Application.Common;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace LicenseActivationManager.Application.Authentication.Commands.AuthenticateSession;

internal class AuthenticateSessionCommandHandler : IRequestHandler<AuthenticateSessionCommand, Result<AuthenticatedAccountDto>>
{
	private readonly IApplicationDbContext _context;
	private readonly ILogger<AuthenticateSessionCommandHandler> _logger;
	private readonly IAuthenticationMapper _mapper;

	public AuthenticateSessionCommandHandler(
		IApplicationDbContext context,
		ILogger<AuthenticateSessionCommandHandler> logger,
		IAuthenticationMapper mapper)
	{
		_context = context;
		_logger = logger;
		_mapper = mapper;
	}

	public async Task<Result<AuthenticatedAccountDto>> Handle(AuthenticateSessionCommand command, CancellationToken cancellationToken)
	{
		// AsNoTracking fits here because the account is only read and never modified or saved.
		var account = await _context.Accounts
			.AsNoTracking()
			.FirstOrDefaultAsync(x => x.Id == command.Id, cancellationToken);

		if (account is null)
		{
			_logger.LogWarning(
				"Unknown account id '{accountId}' for request authentication from ip address '{ipAddress}' !",
				command.Id,
				command.IpAddress);
			return Result.Fail(new AccountNotFoundError());
		}
		
		if (!account.Active)
		{
			// Logs the stored username, because the command carries only the Id.
			_logger.LogWarning(
				"Requested request authentication to inactive account username '{username}' from ip address '{ipAddress}' !",
				account.Username,
				command.IpAddress);
			return Result.Fail(new AccountInactiveError());
		}

		return Result.Ok(_mapper.ToDto(account));
	}
}
