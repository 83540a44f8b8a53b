/*
 * Reads the contact-us section of the first Settings row into a ContactUsPageDto, read-only
 * through AsNoTracking. It mirrors the about-us handler but targets the other page section.
 */
using LicenseActivationManager.Application.Common;
using MediatR;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.PublicPages.Queries.LoadContactUsPage;

internal class LoadContactUsPageQueryHandler : IRequestHandler<LoadContactUsPageQuery, ContactUsPageDto>
{
    private readonly IApplicationDbContext _context;

    public LoadContactUsPageQueryHandler(IApplicationDbContext context)
    {
        _context = context;
    }

    public async Task<ContactUsPageDto> Handle(LoadContactUsPageQuery query, CancellationToken cancellationToken)
    {
        // EF Core translates the Select projection, so no Settings entity is materialized;
        // FirstAsync throws when Settings is empty.
        var settings = await _context.Settings.AsNoTracking()
            .Select(x => new ContactUsPageDto(x.ContactUsPage.Show, x.ContactUsPage.Html))
            .FirstAsync(cancellationToken);

        return settings;
    }
}
