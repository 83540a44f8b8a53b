/*
 * Builds one page of customers by narrowing them by active flag and search text, ordering and
 * paging them, and counting each customer's licenses. It then adds filtered, total and
 * per-active-state counts.
 */
using System.Linq;
using LicenseActivationManager.Application.AdminPanel.Customers.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Extensions;
using LicenseActivationManager.Application.Common.Filtering;
using MediatR;
using Microsoft.EntityFrameworkCore;
namespace LicenseActivationManager.Application.AdminPanel.Customers.Queries.LoadCustomersByFilter;

internal class LoadCustomersByFilterQueryHandler(
    IApplicationDbContext context,
    IApplicationLocalizer localizer,
    ICustomerMapper mapper
) : IRequestHandler<LoadCustomersByFilterQuery, CustomersPageDto>
{
    public async Task<CustomersPageDto> Handle(LoadCustomersByFilterQuery query, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(query.Actives, nameof(query.Actives));
        ArgumentNullException.ThrowIfNull(query.Filter, nameof(query.Filter));

        // An empty Actives collection applies no active-state filter. This unpaged query is reused
        // below for the filtered count and the groups.
        var customers = context.Customers
            .WhereIf(query.Actives.Any(), x => query.Actives.Contains(x.Active))
            .AddSearching(query.Filter.Searching);

        // Ordering and pagination go only on the page query, so the counts below cover every
        // matching row, not just the page.
        var pagedCustomers = customers
            .AddOrdering(query.Filter.Ordering)
            .AddPagination(query.Filter.Pagination);

        // Get raw data from database
        var rawCustomers = await pagedCustomers
            .Select(x => new
            {
                Value = x,
                LicensesCount = context.Licenses.Count(y => y.Customer.Id == x.Id),
            })
            .AsNoTracking()
            .ToListAsync(cancellationToken);

        // Each count awaits its own database query. For each active state found in the filtered
        // set, Count is the matches in that state and Total is all customers in that state, for
        // example 3 and 10.
        var response = new CustomersPageDto
        {
            Items = [.. rawCustomers.Select(x => mapper.ToLoadedDto(x.Value, x.LicensesCount))],
            FilteredItemsCount = await customers.CountAsync(cancellationToken),
            TotalItemsCount = await context.Customers.CountAsync(cancellationToken),
            Actives = await customers
                .GroupBy(x => x.Active)
                .Select(x => new GroupDto<bool>
                {
                    Id = x.Key,
                    Name = x.Key ? localizer.Localize("web.global.active") : localizer.Localize("web.global.inactive"),
                    Count = x.Count(),
                    Total = context.Customers.Count(y => y.Active == x.Key),
                })
                .ToListAsync(cancellationToken),
        };

        return response;
    }
}
