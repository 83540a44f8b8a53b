/*
 * Combines the Show flags of the about-us and contact-us sections from the first Settings row into
 * one NavbarSettingsDto, so the navbar gets both link decisions from a single read.
 */
using LicenseActivationManager.Application.Common;
using MediatR;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.PublicPages.Queries.LoadNavbarSettings;

internal class LoadNavbarSettingsQueryHandler : IRequestHandler<LoadNavbarSettingsQuery, NavbarSettingsDto>
{
    private readonly IApplicationDbContext _context;

    public LoadNavbarSettingsQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }
    public async Task<NavbarSettingsDto> Handle(LoadNavbarSettingsQuery query, CancellationToken cancellationToken)
    {
        // Argument order matters: the about-us flag comes first and the contact-us flag second,
        // matching NavbarSettingsDto's positional parameters. FirstAsync throws on an empty table.
        var settings = await _context.Settings.AsNoTracking()
            .Select(x => new NavbarSettingsDto(x.AboutUsPage.Show, x.ContactUsPage.Show))
            .FirstAsync(cancellationToken);

        return settings;
    }
}
