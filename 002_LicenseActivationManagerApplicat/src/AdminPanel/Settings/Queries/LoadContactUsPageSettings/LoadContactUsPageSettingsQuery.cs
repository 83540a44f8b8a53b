/*
 * Defines a MediatR query and its handler, which read the stored settings record and return only
 * its contact-us page part. The handler fetches the first settings row without change tracking and
 * passes it to the settings mapper, which builds the ContactUsPageSettingsDto.
 */
using System.Diagnostics.CodeAnalysis;
using LicenseActivationManager.Application.AdminPanel.Settings.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Contracts;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadContactUsPageSettings;

[ExcludeFromCodeCoverage]
public record LoadContactUsPageSettingsQuery : BaseQuery<ContactUsPageSettingsDto>;

internal class LoadContactUsPageSettingsQueryHandler(IApplicationDbContext context, ISettingsMapper mapper)
    : IRequestHandler<LoadContactUsPageSettingsQuery, ContactUsPageSettingsDto>
{
    private readonly IApplicationDbContext _context = context;

    private readonly ISettingsMapper _mapper = mapper;

    public async Task<ContactUsPageSettingsDto> Handle(LoadContactUsPageSettingsQuery query, CancellationToken cancellationToken)
    {
        // FirstAsync throws InvalidOperationException when the table is empty. With no ordering,
        // the row returned is not defined if several exist.
        var model = await _context.Settings.AsNoTracking().FirstAsync(cancellationToken);

        return _mapper.ToContactUsPageDto(model);
    }
}
