/*
 * Updates an account's display name, username and active state. It loads the account and rejects a
 * username held by any other account. It then stops the caller from deactivating their own
 * account. Only after both checks pass does it change the entity, save, and return the mapped DTO.
 */
using FluentResults;
using LicenseActivationManager.Application.AdminPanel.Accounts.Commands.CreateAccount;
using LicenseActivationManager.Application.AdminPanel.Accounts.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Identity;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.UpdateAccount;

internal class UpdateAccountCommandHandler(
    IApplicationDbContext context,
    IIdentityProvider identityProvider,
    IAccountMapper mapper) : IRequestHandler<UpdateAccountCommand, Result<AccountDto>>
{
    public async Task<Result<AccountDto>> Handle(UpdateAccountCommand command, CancellationToken cancellationToken)
    {
        var account = await context.Accounts.FirstAsync(x => x.Id == command.Id, cancellationToken);

        // Excluding the account's own id lets an unchanged username pass; without it, every update
        // that keeps the same name would fail as a duplicate.
        var usernameExists = await context.Accounts
            .AnyAsync(x => x.Username == command.Username
                           && x.Id != command.Id,
                cancellationToken);

        if (usernameExists)
        {
            return Result.Fail(new AccountAlreadyExistsError());
        }

        // Only deactivating yourself is blocked; keeping your own account active passes.
        if (!command.Active && identityProvider.GetAccountOrThrow().Id == command.Id)
        {
            return Result.Fail(new AccountCannotDeactivateOwnAccountError());
        }

        account.UpdateDisplayName(command.DisplayName);
        account.UpdateUsername(command.Username);

        if (command.Active)
        {
            account.Activate();
        }
        else
        {
            account.Deactivate();
        }

        await context.SaveChangesAsync(cancellationToken);

        return Result.Ok(mapper.ToDto(account));
    }
}
