/*
 * Answers an admin product-list query. It builds one filtered query over products, loads an
 * ordered page of them with their limitations and features, and maps each to a DTO. It then adds
 * counts for the filtered set, for the whole table and for each active status.
 */
namespace LicenseActivationManager.Application.AdminPanel.Products.Queries.LoadProductsByFilter;

internal class LoadProductsByFilterQueryHandler : IRequestHandler<LoadProductsByFilterQuery, ProductsPageDto>
{
    private readonly IApplicationDbContext _context;
    private readonly IApplicationLocalizer _localizer;
    private readonly IProductMapper _mapper;

    public LoadProductsByFilterQueryHandler(IApplicationDbContext context, IApplicationLocalizer localizer, IProductMapper mapper)
    {
        _context = context;
        _localizer = localizer;
        _mapper = mapper;
    }

    public async Task<ProductsPageDto> Handle(LoadProductsByFilterQuery query, CancellationToken cancellationToken)
    {
        // A null or empty Actives list means no status filter, not "match nothing".
        ArgumentNullException.ThrowIfNull(query.Filter);

        // This is left unexecuted and without ordering or paging, so the counts and grouping below
        // cover every matching product rather than only the current page.
        IQueryable<Domain.Product> filteredProducts = _context.Products
            .WhereIf(query.Actives?.Any() == true, x => query.Actives!.Contains(x.Active))
            .AddSearching(query.Filter.Searching);

        // Only this query is ordered and paged. The includes load the collections the mapper
        // reads, and entities are untracked because nothing here is saved.
        List<Domain.Product> products = await filteredProducts
            .AddOrdering(query.Filter.Ordering)
            .AddPagination(query.Filter.Pagination)
            .Include(x => x.Limitations)
            .Include(x => x.Features)
            .AsNoTracking()
            .ToListAsync(cancellationToken);

        return new ProductsPageDto
        {
            Items = products.Select(_mapper.ToDto).ToList(),
            FilteredItemsCount = await filteredProducts.CountAsync(cancellationToken),
            TotalItemsCount = await _context.Products.CountAsync(cancellationToken),
            Actives = await filteredProducts
                .GroupBy(x => x.Active)
                .Select(x => new GroupDto<bool>
                {
                    Id = x.Key,
                    Name = x.Key
                        ? _localizer.Localize("web.global.active")
                        : _localizer.Localize("web.global.inactive"),
                    Count = x.Count(),
                    Total = _context.Products.Count(y => y.Active == x.Key)
                })
                .ToListAsync(cancellationToken)
        };
    }
}
