/*
 * Activates one license by id. It loads the license and fails with LicenseAlreadyActivatedError if
 * its status is already Activated. Otherwise it calls Activate with the current offset time and
 * the optional note, saves, and returns Result.Ok.
 */
using FluentResults;
using LicenseActivationManager.Application.Common;
using LicenseActivationManager.Application.Common.Contracts;
using LicenseActivationManager.Application.Common.Errors;
using MediatR;
using Microsoft.EntityFrameworkCore;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Commands.ActivateLicense;

public record ActivateLicenseCommand(Guid Id, string? Note) : BaseCommand<Result>;

internal class ActivateLicenseCommandHandler : IRequestHandler<ActivateLicenseCommand, Result>
{
    private readonly IApplicationDbContext _context;
    private readonly ITimeProvider _timeProvider;

    public ActivateLicenseCommandHandler(IApplicationDbContext context, ITimeProvider timeProvider)
    {
        _context = context;
        _timeProvider = timeProvider;
    }

    public async Task<Result> Handle(ActivateLicenseCommand command, CancellationToken cancellationToken)
    {
        // FirstAsync throws InvalidOperationException when no license has this id, so an unknown
        // id ends as an exception, not as a failed Result.
        var license = await _context.Licenses.FirstAsync(x => x.Id == command.Id, cancellationToken);

        if (license.Status == Domain.Enums.ELicenseStatus.Activated)
        {
            return Result.Fail(new LicenseAlreadyActivatedError());
        }
        
        license.Activate(_timeProvider.GetOffsetNow(), command.Note);
        
        await _context.SaveChangesAsync(cancellationToken);
        
        return Result.Ok();
    }
}
