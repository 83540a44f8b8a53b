/*
 * Reads the system clock in local and UTC forms, as DateTime or DateTimeOffset. It also converts
 * an offset to the machine's time zone: 12:00+00:00 on a UTC+2 machine gives 14:00, with Kind
 * Unspecified.
 */
using LicenseActivationManager.Application.Common;

namespace LicenseActivationManager.Infrastructure.Time;

internal class SystemTimeProvider : ITimeProvider
{
    public DateTime GetNow()
    {
        return DateTime.Now;
    }

    public DateTime GetUtcNow()
    {
        return DateTime.UtcNow;
    }

    public DateTimeOffset GetOffsetNow()
    {
        return DateTimeOffset.Now;
    }

    public DateTimeOffset GetOffsetUtcNow()
    {
        return DateTimeOffset.UtcNow;
    }

    public DateTime ToLocalDateTime(DateTimeOffset offset)
    {
        return offset.ToLocalTime().DateTime;
    }
}
