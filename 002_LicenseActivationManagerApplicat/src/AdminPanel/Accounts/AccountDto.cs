/*
 * Immutable record carrying an account's identity, names, wrong-password count and active flag.
 */
using System;

namespace LicenseActivationManager.Application.AdminPanel.Accounts;

public record AccountDto(
    Guid Id,
    string DisplayName,
    string Username,
    int WrongPasswordCount,
    bool Active);
