/*
 * Updates the About Us page settings. The command carries the show flag and HTML, the handler
 * loads the settings row, applies the change through the page's Update method and saves, then
 * returns the new state as the same DTO the load query produces. The validator limits the HTML.
 */
using MediatR;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.AdminPanel.Settings.Mapper;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadAboutUsPageSettings;
using Microsoft.EntityFrameworkCore;
using FluentResults;
using FluentValidation;

namespace LicenseActivationManager.Application.AdminPanel.Settings.Commands.UpdateAboutUsPageSettings;

public record UpdateAboutUsPageSettingsCommand(
    bool Show,
    string Html) : BaseCommand<Result<AboutUsPageSettingsDto>>;

internal class UpdateAboutUsPageSettingsCommandHandler : IRequestHandler<UpdateAboutUsPageSettingsCommand, Result<AboutUsPageSettingsDto>>
{
    #region Dependency Injection

    private readonly IApplicationDbContext _context;
    private readonly ISettingsMapper _mapper;

    public UpdateAboutUsPageSettingsCommandHandler(
        IApplicationDbContext context,
        ISettingsMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    #endregion

    public async Task<Result<AboutUsPageSettingsDto>> Handle(UpdateAboutUsPageSettingsCommand command, CancellationToken cancellationToken)
    {
        // This load is tracked, so the change made by Update is seen by SaveChangesAsync;
        // FirstAsync throws if no settings row exists.
        var settings = await _context.Settings.FirstAsync(cancellationToken);

        settings.AboutUsPage.Update(command.Show, command.Html);

        await _context.SaveChangesAsync(cancellationToken);

        return Result.Ok(_mapper.ToAboutUsPageDto(settings));
    }
}

internal class UpdateAboutUsPageSettingsCommandValidator : AbstractValidator<UpdateAboutUsPageSettingsCommand>
{
    public UpdateAboutUsPageSettingsCommandValidator()
    {
        // Html must be present and at most 32768 characters, while Show has no rule; the name
        // given is a translation key for messages.
        RuleFor(x => x.Html)
            .NotNull()
            .MaximumLength(32768)
            .WithName("common.admin_panel.settings.about_us_page.html");
    }
}
