/*
 * Describes a sort on one named property, ascending when the flag is true; a null, empty or
 * whitespace name throws.
 */
namespace LicenseActivationManager.Application.Common.Filtering;

public class OrderFilter
{
    public string PropertyName { get; private set; }
    public bool IsAscending { get; private set; }

    public OrderFilter(string propertyName, bool isAscending)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(propertyName, nameof(propertyName));

        PropertyName = propertyName;
        IsAscending = isAscending;
    }
}
