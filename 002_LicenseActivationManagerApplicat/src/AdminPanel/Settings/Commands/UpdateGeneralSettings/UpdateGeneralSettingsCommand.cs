/*
 * Changes the general password policy: the maximum wrong-password count and the allowed password
 * length range. The handler loads the tracked settings row, applies both changes through domain
 * methods, saves once and returns the general DTO. The validator enforces ranges on each number
 * and an order between the two lengths.
 */
using MediatR;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.AdminPanel.Settings.Mapper;
using LicenseActivationManager.Application.AdminPanel.Settings.Queries.LoadGeneralSettingsQuery;
using Microsoft.EntityFrameworkCore;
using FluentResults;
using FluentValidation;

namespace LicenseActivationManager.Application.AdminPanel.Settings.Commands.UpdateGeneralSettings;

public record UpdateGeneralSettingsCommand(
    int MaxWrongPasswordCount,
    int MinPasswordLength,
    int MaxPasswordLength) : BaseCommand<Result<GeneralSettingsDto>>;

internal class UpdateGeneralSettingsCommandHandler : IRequestHandler<UpdateGeneralSettingsCommand, Result<GeneralSettingsDto>>
{
    #region Dependency Injection

    private readonly IApplicationDbContext _context;
    private readonly ISettingsMapper _mapper;

    public UpdateGeneralSettingsCommandHandler(
        IApplicationDbContext context,
        ISettingsMapper mapper)
    {
        _context = context;
        _mapper = mapper;
    }

    #endregion

    public async Task<Result<GeneralSettingsDto>> Handle(UpdateGeneralSettingsCommand command, CancellationToken cancellationToken)
    {
        var settings = await _context.Settings.FirstAsync(cancellationToken);

        // Both calls only change the tracked entity, and nothing is written until
        // SaveChangesAsync, so the two updates are saved together.
        settings.UpdateMaxWrongPasswordCount(command.MaxWrongPasswordCount);
        settings.UpdatePasswordLength(command.MinPasswordLength, command.MaxPasswordLength);

        await _context.SaveChangesAsync(cancellationToken);

        return Result.Ok(_mapper.ToGeneralDto(settings));
    }
}

internal class UpdateGeneralSettingsCommandValidator : AbstractValidator<UpdateGeneralSettingsCommand>
{
    public UpdateGeneralSettingsCommandValidator()
    {
        // Zero or negative counts are rejected, so 1 is the smallest value allowed.
        RuleFor(x => x.MaxWrongPasswordCount)
            .GreaterThan(0)
            .WithName("common.admin_panel.settings.general.max_wrong_password_count");

        // Each length must lie within 1 to 128, inclusive on both ends.
        RuleFor(x => x.MinPasswordLength)
            .GreaterThanOrEqualTo(1)
            .LessThanOrEqualTo(128)
            .WithName("common.admin_panel.settings.general.min_password_length");

        RuleFor(x => x.MaxPasswordLength)
            .GreaterThanOrEqualTo(1)
            .LessThanOrEqualTo(128)
            .WithName("common.admin_panel.settings.general.max_password_length");

        // This cross-field rule is reported on its own: with Min 8 and Max 6, both range rules
        // pass but this one fails, while Min 8 and Max 8 is allowed.
        RuleFor(x => x.MaxPasswordLength)
            .GreaterThanOrEqualTo(x => x.MinPasswordLength)
            .WithName("common.admin_panel.settings.general.max_password_length");
    }
}
