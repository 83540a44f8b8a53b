/*
 * Carries the input for creating an account; the handler returns the new account as a DTO or a
 * failed result.
 */
using FluentResults;
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.CreateAccount;

public sealed record CreateAccountCommand(
    string DisplayName,
    string Username,
    string Password,
    string RepeatPassword) : BaseCommand<Result<AccountDto>>;
