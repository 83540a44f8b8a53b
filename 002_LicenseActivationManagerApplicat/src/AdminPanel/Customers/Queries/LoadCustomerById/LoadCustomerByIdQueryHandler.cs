/*
 * Loads one customer by Id, together with how many licenses reference it, in a single query, and
 * maps the pair into a loaded DTO. An unknown Id yields null.
 */
namespace LicenseActivationManager.Application.AdminPanel.Customers.Queries.LoadCustomerById;

using Common;
using Mapper;
using MediatR;
using Microsoft.EntityFrameworkCore;

internal class LoadCustomerByIdQueryHandler : IRequestHandler<LoadCustomerByIdQuery, LoadedCustomerDto>
{
    private readonly IApplicationDbContext _context;
    private readonly ICustomerMapper _mapper;

    public LoadCustomerByIdQueryHandler(IApplicationDbContext context, ICustomerMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    public async Task<LoadedCustomerDto> Handle(LoadCustomerByIdQuery query, CancellationToken cancellationToken)
    {
        // The license count runs as a subquery inside the projection, and AsNoTracking leaves the
        // loaded customer untracked by the context.
        var customer = await _context.Customers
            .Where(x => x.Id == query.Id)
            .Select(x => new
            {
                Value = x,
                LicensesCount = _context.Licenses.Count(y => y.Customer.Id == x.Id)
            })
            .AsNoTracking()
            .FirstOrDefaultAsync(cancellationToken);

        return customer?.Value != null ? _mapper.ToLoadedDto(customer.Value, customer.LicensesCount) : null;
    }
}
