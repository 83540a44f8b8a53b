/*
 * Loads one product with its features, limitations and license count as a read-only DTO.
 */
using LicenseActivationManager.Application.AdminPanel.Products.Mapper;
using LicenseActivationManager.Application.Common;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Products.Queries.LoadProductById;

internal class LoadProductByIdQueryHandler : IRequestHandler<LoadProductByIdQuery, LoadedProductDto?>
{
	private readonly IApplicationDbContext _context;
	private readonly IProductMapper _mapper;

	public LoadProductByIdQueryHandler(
		IApplicationDbContext context,
		IProductMapper mapper)
	{
		_context = context;
		_mapper = mapper;
	}

	public async Task<LoadedProductDto?> Handle(LoadProductByIdQuery query, CancellationToken cancellationToken)
	{
		// The license count is projected in the same query as the product. AsNoTracking keeps the
		// loaded entity out of the change tracker.
		var entity = await _context.Products
			.Include(x => x.Limitations)
			.Include(x => x.Features)
			.Select(x => new { Value = x, LicensesCount = _context.Licenses.Count(y => y.Product.Id == x.Id) })
			.AsNoTracking()
			.FirstOrDefaultAsync(x => x.Value.Id == query.Id, cancellationToken);

		// Returns null when no product matches the Id.
		return entity?.Value != null ? _mapper.ToLoadedDto(entity.Value, entity.LicensesCount) : null;
	}
}
