/*
 * Identifies the account to delete by id; the handler returns success or a failure.
 */
using FluentResults;
using LicenseActivationManager.Application.Common.Contracts;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Commands.DeleteAccount;

public sealed record DeleteAccountCommand(
    Guid Id) : BaseCommand<Result>;
