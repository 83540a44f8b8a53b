/*
 * Defines a MediatR query and its handler, which read the stored settings row read-only and map it
 * to the password-related general settings.
 */
using System.Diagnostics.CodeAnalysis;
using LicenseActivationManager.Application.AdminPanel.Settings.Mapper;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Contracts;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadGeneralSettingsQuery;

[ExcludeFromCodeCoverage]
public record LoadGeneralSettingsQuery : BaseQuery<GeneralSettingsDto>;

internal class LoadGeneralSettingsQueryHandler(IApplicationDbContext context, ISettingsMapper mapper)
    : IRequestHandler<LoadGeneralSettingsQuery, GeneralSettingsDto>
{
    private readonly IApplicationDbContext _context = context;

    private readonly ISettingsMapper _mapper = mapper;

    public async Task<GeneralSettingsDto> Handle(LoadGeneralSettingsQuery query, CancellationToken cancellationToken)
    {
        // AsNoTracking keeps the entity out of the context's change tracker, so edits made to it
        // are never saved. An empty Settings table makes FirstAsync throw.
        var model = await _context.Settings.AsNoTracking().FirstAsync(cancellationToken);

        return _mapper.ToGeneralDto(model);
    }
}
