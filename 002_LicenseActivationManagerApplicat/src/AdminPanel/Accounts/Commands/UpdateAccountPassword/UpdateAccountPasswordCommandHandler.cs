/*
 * Replaces an account's password with a newly hashed one, clears its wrong-password counter, then
 * saves and returns the mapped DTO.
 */
using FluentResults;
using LicenseActivationManager.Application.AdminPanel.Accounts.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.PasswordHash;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.UpdateAccountPassword;

internal class UpdateAccountPasswordCommandHandler(
    IApplicationDbContext context,
    IAccountMapper mapper,
    IPasswordHasher passwordHasher) : IRequestHandler<UpdateAccountPasswordCommand, Result<AccountDto>>
{
    public async Task<Result<AccountDto>> Handle(UpdateAccountPasswordCommand command,
        CancellationToken cancellationToken)
    {
        var account = await context.Accounts.FirstAsync(x => x.Id == command.Id, cancellationToken);

        account.UpdatePassword(passwordHasher.Hash(command.Password));
        // Resetting the counter here means failures recorded against the old password do not carry
        // over to the new one.
        account.ResetWrongPasswordCount();

        await context.SaveChangesAsync(cancellationToken);

        return Result.Ok(mapper.ToDto(account));
    }
}
