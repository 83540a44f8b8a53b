/*
 * Answers the customers query with id and name pairs for active customers, sorted by name. This is
 * a single database round trip with no mapper involved.
 */
using LicenseActivationManager.Application.Common;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadAllCustomersKeyValue;

internal class LoadAllCustomersKeyValueQueryHandler : IRequestHandler<LoadAllCustomersKeyValueQuery, List<KeyValuePair<Guid, string>>>
{
    private readonly IApplicationDbContext _context;

    public LoadAllCustomersKeyValueQueryHandler(
        IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<List<KeyValuePair<Guid, string>>> Handle(LoadAllCustomersKeyValueQuery query, CancellationToken cancellationToken)
    {
        // The projection runs inside the query, so only Id and Name are read. Inactive customers
        // are left out, and with no active customers the result is an empty list.
        return await _context
            .Customers
            .Where(x => x.Active)
            .OrderBy(x => x.Name)
            .Select(x => new KeyValuePair<Guid, string>(x.Id, x.Name))
            .ToListAsync(cancellationToken);
    }
}
