/*
 * Reads the about-us section of the first Settings row into an AboutUsPageDto, read-only through
 * AsNoTracking. The query has no parameters, so the result depends only on the stored settings.
 */
using LicenseActivationManager.Application.Common;
using MediatR;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.PublicPages.Queries.LoadAboutUsPage;

internal class LoadAboutUsPageQueryHandler : IRequestHandler<LoadAboutUsPageQuery, AboutUsPageDto>
{
    private readonly IApplicationDbContext _context;

    public LoadAboutUsPageQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<AboutUsPageDto> Handle(LoadAboutUsPageQuery query, CancellationToken cancellationToken)
    {
        // FirstAsync throws when Settings has no row, so at least one settings row must exist
        // before this runs.
        var settings = await _context.Settings.AsNoTracking()
            .Select(x => new AboutUsPageDto(x.AboutUsPage.Show, x.AboutUsPage.Html))
            .FirstAsync(cancellationToken);

        return settings;
    }
}
