/*
 * Builds the owner DTO from IHardcodedSettings instead of the database. It does no I/O, so it
 * returns an already completed task.
 */
using LicenseActivationManager.Application.Common;
using MediatR;
using System.Threading.Tasks;
using System.Threading;

namespace LicenseActivationManager.Application.PublicPages.Queries.LoadApplicationOwner;

internal class LoadApplicationOwnerQueryHandler : IRequestHandler<LoadApplicationOwnerQuery, ApplicationOwnerDto>
{
    private readonly IHardcodedSettings _hardcodedSettings;

    public LoadApplicationOwnerQueryHandler(IHardcodedSettings hardcodedSettings)
    {
        _hardcodedSettings = hardcodedSettings;
    }
    public Task<ApplicationOwnerDto> Handle(LoadApplicationOwnerQuery query, CancellationToken cancellationToken)
    {
        var user = new ApplicationOwnerDto(_hardcodedSettings.ApplicationOwnerName, _hardcodedSettings.ApplicationOwnerUrl);

        // Nothing is awaited, so Task.FromResult wraps the value without an async state machine;
        // the cancellation token is not used.
        return Task.FromResult(user);
    }
}
