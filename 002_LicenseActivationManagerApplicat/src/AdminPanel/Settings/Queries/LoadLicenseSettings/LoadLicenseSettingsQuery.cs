/*
 * Defines a MediatR query and its handler, which fetch the settings row without tracking and map
 * it to the client license token DTO.
 */
using System.Diagnostics.CodeAnalysis;
using LicenseActivationManager.Application.AdminPanel.Settings.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Contracts;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadLicenseSettings;

[ExcludeFromCodeCoverage]
public record LoadLicenseSettingsQuery : BaseQuery<LicenseSettingsDto>;

internal class LoadLicenseSettingsQueryHandler(IApplicationDbContext context, ISettingsMapper mapper)
    : IRequestHandler<LoadLicenseSettingsQuery, LicenseSettingsDto>
{
    private readonly IApplicationDbContext _context = context;

    private readonly ISettingsMapper _mapper = mapper;

    public async Task<LicenseSettingsDto> Handle(LoadLicenseSettingsQuery query, CancellationToken cancellationToken)
    {
        // The cancellation token passed to FirstAsync aborts the database read if the request is
        // cancelled. If the table has no row, FirstAsync throws.
        var model = await _context.Settings.AsNoTracking().FirstAsync(cancellationToken);

        return _mapper.ToLicenseDto(model);
    }
}
