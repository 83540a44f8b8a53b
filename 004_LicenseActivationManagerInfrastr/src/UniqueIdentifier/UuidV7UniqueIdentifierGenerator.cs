/*
 * Produces version 7 GUIDs whose leading bits hold the UTC time from the injected time provider.
 * Identifiers made in a later millisecond therefore sort after earlier ones.
 */
using LicenseActivationManager.Application.Common;

namespace LicenseActivationManager.Infrastructure.UniqueIdentifier;

internal class UuidV7UniqueIdentifierGenerator : IUniqueIdentifierGenerator
{
    private readonly ITimeProvider _timeProvider;

    public UuidV7UniqueIdentifierGenerator(ITimeProvider timeProvider)
    {
        _timeProvider = timeProvider;
    }

    public Guid Get()
    {
        return Guid.CreateVersion7(_timeProvider.GetOffsetUtcNow());
    }
}
