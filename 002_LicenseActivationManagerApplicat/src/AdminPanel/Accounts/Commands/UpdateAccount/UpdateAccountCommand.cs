/*
 * Carries the edited display name, username and active flag for the existing account with the
 * given id.
 */
using FluentResults;
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.UpdateAccount;

public sealed record UpdateAccountCommand(
    Guid Id,
    string DisplayName,
    string Username,
    bool Active) : BaseCommand<Result<AccountDto>>;
