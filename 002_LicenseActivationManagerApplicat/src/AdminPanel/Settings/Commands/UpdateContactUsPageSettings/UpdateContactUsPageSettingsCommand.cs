/*
 * Updates the Contact Us page settings in the same way as the About Us command, but on the
 * ContactUsPage part of the settings. The handler loads the tracked settings row, applies show
 * flag and HTML through Update, saves, and returns the mapped DTO. A validator bounds the HTML.
 */
using MediatR;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.AdminPanel.Settings.Mapper;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadContactUsPageSettings;
using Microsoft.EntityFrameworkCore;
using FluentResults;
using FluentValidation;

namespace LicenseActivationManager.Application.AdminPanel.Settings.Commands.UpdateContactUsPageSettings;

public record UpdateContactUsPageSettingsCommand(
    bool Show,
    string Html) : BaseCommand<Result<ContactUsPageSettingsDto>>;

internal class UpdateContactUsPageSettingsCommandHandler : IRequestHandler<UpdateContactUsPageSettingsCommand, Result<ContactUsPageSettingsDto>>
{
    #region Dependency Injection

    private readonly IApplicationDbContext _context;
    private readonly ISettingsMapper _mapper;

    public UpdateContactUsPageSettingsCommandHandler(
        IApplicationDbContext context,
        ISettingsMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    #endregion

    public async Task<Result<ContactUsPageSettingsDto>> Handle(UpdateContactUsPageSettingsCommand command, CancellationToken cancellationToken)
    {
        // FirstAsync throws if the settings table is empty, and the handler has no separate
        // not-found path.
        var settings = await _context.Settings.FirstAsync(cancellationToken);

        settings.ContactUsPage.Update(command.Show, command.Html);

        await _context.SaveChangesAsync(cancellationToken);

        // The DTO is built from the entity after saving, so it shows the values as stored; the
        // handler itself never returns a failed Result.
        return Result.Ok(_mapper.ToContactUsPageDto(settings));
    }
}

internal class UpdateContactUsPageSettingsCommandValidator : AbstractValidator<UpdateContactUsPageSettingsCommand>
{
    public UpdateContactUsPageSettingsCommandValidator()
    {
        // A null Html or one longer than 32768 characters fails here; an empty string passes.
        RuleFor(x => x.Html)
            .NotNull()
            .MaximumLength(32768)
            .WithName("common.admin_panel.settings.contact_us_page.html");
    }
}
