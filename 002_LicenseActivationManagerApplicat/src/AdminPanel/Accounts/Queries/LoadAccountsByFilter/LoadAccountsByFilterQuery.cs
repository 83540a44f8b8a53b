/*
 * Serves a searched, ordered and paged list of accounts, together with counts that describe the
 * result. The handler builds one base query from the active-state filter and the search, then
 * reuses it three times. It adds ordering and paging for the page items, counts it for the
 * filtered total, and groups it by Active for per-state counts. The overall total and each group's
 * Total are counted over the unfiltered account set.
 */
using Microsoft.EntityFrameworkCore;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Extensions;
using LicenseActivationManager.Application.Common.Filtering;
using LicenseActivationManager.Application.AdminPanel.Accounts.Mapper;
using MediatR;

namespace LicenseActivationManager.Application.AdminPanel.Accounts.Queries.LoadAccountsByFilter;

public record LoadAccountsByFilterQuery(
    IEnumerable<bool> Actives,
    Filter Filter
    ) : BaseQuery<AccountsPageDto>;

internal class LoadAccountsByFilterQueryHandler : IRequestHandler<LoadAccountsByFilterQuery, AccountsPageDto>
{
    private readonly IApplicationDbContext _context;
    private readonly IApplicationLocalizer _localizer;
    private readonly IAccountMapper _mapper;
    public LoadAccountsByFilterQueryHandler(IApplicationDbContext context, IApplicationLocalizer localizer, IAccountMapper mapper)
    {
        _context = context;
        _localizer = localizer;
        _mapper = mapper;
    }
    public async Task<AccountsPageDto> Handle(LoadAccountsByFilterQuery query, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(query.Actives, nameof(query.Actives));
        ArgumentNullException.ThrowIfNull(query.Filter, nameof(query.Filter));

        // An empty Actives sequence applies no state filter at all. For example, [true] keeps only
        // active accounts, and [true, false] keeps both.
        var initialQuery = _context.Accounts
            .WhereIf(query.Actives.Any(), x => query.Actives.Contains(x.Active))
            .AddSearching(query.Filter.Searching);

        // Ordering and pagination are added only on this branch, so the counts below are taken
        // from the unpaged base query.
        var items = await initialQuery
            .AddOrdering(query.Filter.Ordering)
            .AddPagination(query.Filter.Pagination)
            .AsNoTracking()
            .ToListAsync(cancellationToken);

        AccountsPageDto page = new()
        {
            Items = [.. items.Select(x => _mapper.ToDto(x))]
        };

        // FilteredItemsCount counts every account that matches the state filter and the search,
        // not just the current page. TotalItemsCount ignores both the filter and the search.
        page.FilteredItemsCount = await initialQuery.CountAsync(cancellationToken);
        page.TotalItemsCount = await _context.Accounts.CountAsync(cancellationToken);

        // Each group holds a localized label and its count under the current filter and search.
        // Its Total counts all accounts with that state. A state with no matching accounts
        // produces no group.
        page.Actives = await initialQuery
            .GroupBy(x => x.Active)
            .Select(x => new GroupDto<bool>()
            {
                Id = x.Key,
                Name = x.Key ? _localizer.Localize("web.global.active") : _localizer.Localize("web.global.inactive"),
                Count = x.Count(),
                Total = _context.Accounts.Count(y => y.Active == x.Key)
            })
            .ToListAsync(cancellationToken);

        return page;
    }
}
