/*
 * Pairs a property name with a search value; both must be non-blank, so a search term made only of
 * spaces throws ArgumentException.
 */
namespace LicenseActivationManager.Application.Common.Filtering;

public class SearchFilter
{
    public string PropertyName { get; private set; }
    public string Value { get; private set; }

    public SearchFilter(string propertyName, string value)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(propertyName, nameof(propertyName));
        ArgumentException.ThrowIfNullOrWhiteSpace(value, nameof(value));

        PropertyName = propertyName;
        Value = value;
    }
}
