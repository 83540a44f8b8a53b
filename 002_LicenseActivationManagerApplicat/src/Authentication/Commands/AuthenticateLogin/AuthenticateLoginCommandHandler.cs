/*
 * Checks a username and password against the stored account and returns the account DTO or one
 * specific error. The checks run in a fixed order: unknown username, lockout, password, then
 * Active. A locked account is therefore refused even with the right password, and the inactive
 * error is reached only with a correct password. Each rejection logs a warning with the username
 * and IP address. The only state changed is the wrong-password counter, which is saved after a
 * failed password and reset after a success.
 */
using FluentResults;
using LicenseActivationManager.Application.Authentication.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.PasswordHash;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace LicenseActivationManager.Application.Authentication.Commands.AuthenticateLogin;

internal class AuthenticateLoginCommandHandler : IRequestHandler<AuthenticateLoginCommand, Result<AuthenticatedAccountDto>>
{
	private readonly IApplicationDbContext _context;
	private readonly ILogger<AuthenticateLoginCommandHandler> _logger;
	private readonly IAuthenticationMapper _mapper;
	private readonly IPasswordHasher _passwordHasher;

	public AuthenticateLoginCommandHandler(
		IApplicationDbContext context,
		ILogger<AuthenticateLoginCommandHandler> logger,
		IAuthenticationMapper mapper,
		IPasswordHasher passwordHasher)
	{
		_context = context;
		_logger = logger;
		_mapper = mapper;
		_passwordHasher = passwordHasher;
	}

	public async Task<Result<AuthenticatedAccountDto>> Handle(AuthenticateLoginCommand command, CancellationToken cancellationToken)
	{
		var account = await _context.Accounts
			.FirstOrDefaultAsync(x => x.Username == command.Username, cancellationToken);

		if (account is null)
		{
			_logger.LogWarning(
				"Unknown account for username '{username}' from ip address '{ipAddress}' !",
				command.Username,
				command.IpAddress);
			return Result.Fail(new AccountNotFoundError());
		}

		// FirstAsync throws if the settings table has no rows; only the first row's limit is used.
		var maxWrongPasswordCount = await _context.Settings
			.Select(x => x.MaxWrongPasswordCount)
			.FirstAsync(cancellationToken);
		
		// With a limit of 3, an account whose count is already 3 is refused here before its
		// password is checked.
		if (account.WrongPasswordCount >= maxWrongPasswordCount)
		{
			_logger.LogWarning(
				"Requested login to locked account username '{username}' from ip address '{ipAddress}' !",
				command.Username,
				command.IpAddress);
			return Result.Fail(new AccountLockedError());
		}

		var passwordVerified = _passwordHasher.Verify(
			command.Password,
			account.HashedPassword);

		if (!passwordVerified)
		{
			_logger.LogWarning(
				"Wrong password for account username '{username}' from ip address '{ipAddress}' !",
				command.Username,
				command.IpAddress);
			// Example: with a limit of 3 and a count of 2, a wrong password raises the count to 3,
			// and the next attempt stops at the lockout check.
			account.IncrementWrongPasswordCount();
			await _context.SaveChangesAsync(cancellationToken);
			return Result.Fail(new WrongPasswordError());
		}

		// The counter is not reset on this path, because it returns before the reset below.
		if (!account.Active)
		{
			_logger.LogWarning(
				"Requested login to inactive account username '{username}' from ip address '{ipAddress}' !",
				command.Username,
				command.IpAddress);
			return Result.Fail(new AccountInactiveError());
		}
		
		_logger.LogInformation(
			"Successfull login for account with username '{username}' from ip address '{ipAddress}' !",
			command.Username,
			command.IpAddress);

		account.ResetWrongPasswordCount();
		await _context.SaveChangesAsync(cancellationToken);
		return Result.Ok(_mapper.ToDto(account));
	}
}
