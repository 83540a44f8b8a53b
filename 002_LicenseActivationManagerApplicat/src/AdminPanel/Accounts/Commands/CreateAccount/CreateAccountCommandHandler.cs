/*
 * Creates an account after two checks: the licence's account limit and whether the username is
 * free. Both checks query the database in that order. Each one returns a failed result before
 * anything is saved. Once both pass, the password is hashed and the entity is added and saved, and
 * the mapped DTO is returned.
 */
using FluentResults;
using LicenseActivationManager.Application.AdminPanel.Accounts.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.ApplicationLicensing;
using LicenseActivationManager.Application.Common.PasswordHash;
using LicenseActivationManager.Domain;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.CreateAccount;

internal class CreateAccountCommandHandler(
    IApplicationDbContext context,
    IUniqueIdentifierGenerator uniqueIdentifierGenerator,
    IAccountMapper mapper,
    IPasswordHasher passwordHasher,
    IApplicationLicenseProvider applicationLicenseProvider) : IRequestHandler<CreateAccountCommand, Result<AccountDto>>
{
    public async Task<Result<AccountDto>> Handle(CreateAccountCommand command, CancellationToken cancellationToken)
    {
        // Counts every stored account, so the limit is inclusive: with a limit of 5 and 5 existing
        // accounts, 5 >= 5 fails.
        var existingAccountsCount = await context.Accounts.CountAsync(cancellationToken);
        var maxAccountCount = applicationLicenseProvider.GetLicense().MaxAccounts;
        if (existingAccountsCount >= maxAccountCount)
        {
            return Result.Fail(new MaxAccountLimitReachedError(existingAccountsCount, maxAccountCount));
        }

        var usernameExists = await context.Accounts
            .AnyAsync(x => x.Username == command.Username, cancellationToken);

        if (usernameExists)
        {
            return Result.Fail(new AccountAlreadyExistsError());
        }

        // Only the hashed password reaches the entity, and the id comes from the injected
        // generator.
        var account = new Account(uniqueIdentifierGenerator.Get(), command.DisplayName, command.Username,
            passwordHasher.Hash(command.Password));

        context.Accounts.Add(account);

        await context.SaveChangesAsync(cancellationToken);

        return Result.Ok(mapper.ToDto(account));
    }
}
