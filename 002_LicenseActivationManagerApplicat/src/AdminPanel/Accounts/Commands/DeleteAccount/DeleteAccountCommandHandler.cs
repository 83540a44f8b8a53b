/*
 * Deletes an account by id but refuses when it is the caller's own account. The account is loaded
 * first and compared with the current identity. Only a different account is removed and saved.
 */
using FluentResults;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Identity;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.DeleteAccount;

internal class DeleteAccountCommandHandler(
    IApplicationDbContext context,
    IIdentityProvider identityProvider) : IRequestHandler<DeleteAccountCommand, Result>
{
    public async Task<Result> Handle(DeleteAccountCommand command, CancellationToken cancellationToken)
    {
        // FirstAsync throws when no account has this id, so an unknown id ends in an exception
        // rather than a failed result.
        var account = await context.Accounts.FirstAsync(x => x.Id == command.Id, cancellationToken);

        if (identityProvider.GetAccountOrThrow().Id == account.Id)
        {
            return Result.Fail(new AccountCannotDeleteOwnAccountError());
        }

        context.Accounts.Remove(account);

        await context.SaveChangesAsync(cancellationToken);

        return Result.Ok();
    }
}
