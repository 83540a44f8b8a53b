/*
 * Returns the current About Us page settings. The query carries no data, and its handler reads the
 * settings row and maps it with the same mapper method the update command uses.
 */
using MediatR;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.AdminPanel.Settings.Mapper;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadAboutUsPageSettings;

public record LoadAboutUsPageSettingsQuery : BaseQuery<AboutUsPageSettingsDto>;

internal class LoadAboutUsPageSettingsQueryHandler : IRequestHandler<LoadAboutUsPageSettingsQuery, AboutUsPageSettingsDto>
{
    #region Dependency Injection

    private readonly IApplicationDbContext _context;
    private readonly ISettingsMapper _mapper;

    public LoadAboutUsPageSettingsQueryHandler(
        IApplicationDbContext context,
        ISettingsMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    #endregion

    public async Task<AboutUsPageSettingsDto> Handle(LoadAboutUsPageSettingsQuery query, CancellationToken cancellationToken)
    {
        // No tracking is needed because nothing is changed here; FirstAsync throws if the settings
        // table is empty.
        var settings = await _context.Settings
            .AsNoTracking()
            .FirstAsync(cancellationToken);

        // The DTO is returned directly rather than wrapped in a Result, unlike the update command.
        return _mapper.ToAboutUsPageDto(settings);
    }
}
