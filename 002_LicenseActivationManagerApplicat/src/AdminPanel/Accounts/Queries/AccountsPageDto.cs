/*
 * Extends a paged account result with grouped counts keyed by each account's active state.
 */
using System.Collections.Generic;

using LicenseActivationManager.Application.Common.Filtering;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Queries;

public class AccountsPageDto
    : PageDto<AccountDto>
{
    /// <summary>
    /// Nullable, so a page can be returned without the active-state grouping.
    /// </summary>
    public IEnumerable<GroupDto<bool>>? Actives { get; set; }
}
