/*
 * Loads one license by Id with every navigation that LicenseMapper.ToDto(License) reads, then maps
 * it to a LicenseDto. If no license matches, it returns null.
 */
using LicenseActivationManager.Application.AdminPanel.Licenses.Mapper;
using LicenseActivationManager.Application.Common;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadLicenseById;

internal class LoadLicenseByIdQueryHandler : IRequestHandler<LoadLicenseByIdQuery, LicenseDto>
{
    private readonly IApplicationDbContext _context;
    private readonly ILicenseMapper _mapper;

    public LoadLicenseByIdQueryHandler(
        IApplicationDbContext context,
        ILicenseMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    public async Task<LicenseDto> Handle(LoadLicenseByIdQuery query, CancellationToken cancellationToken)
    {
        // Product is included twice so that ThenInclude can load both its Features and its
        // Limitations. Leaving either out would give the product DTO empty lists for that part.
        var license = await _context
            .Licenses
            .Include(x => x.Product)
                .ThenInclude(x => x.Features)
            .Include(x => x.Product)
                .ThenInclude(x => x.Limitations)
            .Include(x => x.Customer)
            .Include(x => x.Limitations)
            .Include(x => x.Features)
            .AsNoTracking()
            .FirstOrDefaultAsync(x => x.Id == query.Id, cancellationToken);

        // An unknown Id returns null, so callers must check for null before using the result.
        return license != null ? _mapper.ToDto(license) : null;
    }
}
