/*
 * Maps a domain account to AccountDto by position, so the argument order must match the order of
 * the DTO constructor's parameters.
 */
namespace LicenseActivationManager.Application.AdminPanel.Accounts.Mapper;

internal class AccountMapper : IAccountMapper
{
    public AccountDto ToDto(Domain.Account account) => new(
        account.Id,
        account.DisplayName,
        account.Username,
        account.WrongPasswordCount,
        account.Active);
}
