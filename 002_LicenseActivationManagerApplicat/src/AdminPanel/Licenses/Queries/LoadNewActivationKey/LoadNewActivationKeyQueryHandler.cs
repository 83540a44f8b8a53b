/*
 * Answers a request for a fresh activation key by passing generation to the injected key provider
 * and returning its string unchanged.
 */
using LicenseActivationManager.Application.Common.ActivationKeyProviders;
using MediatR;

namespace LicenseActivationManager.Application.AdminPanel.Licenses.Queries.LoadNewActivationKey;

internal class LoadNewActivationKeyQueryHandler : IRequestHandler<LoadNewActivationKeyQuery, string>
{
    private readonly IActivationKeyProvider _activationKeyProvider;

    public LoadNewActivationKeyQueryHandler(IActivationKeyProvider activationKeyProvider) =>
        _activationKeyProvider = activationKeyProvider;

    public Task<string> Handle(LoadNewActivationKeyQuery query, CancellationToken cancellationToken)
    {
        // The provider call runs synchronously on the caller's thread, and its key is wrapped in
        // an already-completed task.
        return Task.FromResult(_activationKeyProvider.Generate());
    }
}
