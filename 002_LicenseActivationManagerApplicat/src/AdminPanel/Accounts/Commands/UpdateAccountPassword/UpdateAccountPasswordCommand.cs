/*
 * Carries a new password and its repetition for the account with the given id.
 */
using FluentResults;
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.UpdateAccountPassword;

public sealed record UpdateAccountPasswordCommand(
    Guid Id,
    string Password,
    string RepeatPassword) : BaseCommand<Result<AccountDto>>;
