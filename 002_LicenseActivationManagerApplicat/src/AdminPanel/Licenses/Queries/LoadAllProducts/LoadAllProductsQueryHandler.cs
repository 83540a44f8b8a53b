/*
 * Loads active products with their limitations and features and maps each one through
 * ILicenseMapper into a LicenseProductDto. The query fetches the entities first, then mapping runs
 * in memory.
 */
using LicenseActivationManager.Application.AdminPanel.Licenses.Mapper;
using LicenseActivationManager.Application.Common;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadAllProducts;

internal class LoadAllProductsQueryHandler : IRequestHandler<LoadAllProductsQuery, IEnumerable<LicenseProductDto>>
{
    private readonly IApplicationDbContext _context;
    private readonly ILicenseMapper _mapper;

    public LoadAllProductsQueryHandler(
        IApplicationDbContext context,
        ILicenseMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    public async Task<IEnumerable<LicenseProductDto>> Handle(LoadAllProductsQuery query, CancellationToken cancellationToken)
    {
        // Both Include calls are needed because ToDto(Product) reads Features and Limitations.
        // AsNoTracking fits because the entities are only read.
        var products = await _context
            .Products
            .Include(x => x.Limitations)
            .Include(x => x.Features)
            .Where(x => x.Active)
            .OrderBy(x => x.Name)
            .AsNoTracking()
            .ToListAsync(cancellationToken);
        
        // The mapping is materialized into a list, so the returned enumerable is not re-evaluated
        // each time it is enumerated.
        return products.Select(x => _mapper.ToDto(x)).ToList();
    }
}
