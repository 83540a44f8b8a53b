/*
 * Abstracts clock access as local or UTC, as DateTime or DateTimeOffset, plus conversion to local
 * time.
 */
namespace LicenseActivationManager.Application.Common;

public interface ITimeProvider
{

    DateTime GetNow();

    DateTime GetUtcNow();

    DateTimeOffset GetOffsetNow();

    DateTimeOffset GetOffsetUtcNow();

    DateTime ToLocalDateTime(DateTimeOffset offset);

}
