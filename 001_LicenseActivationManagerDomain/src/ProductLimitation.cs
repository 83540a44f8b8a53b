namespace LicenseActivationManager.Domain;

/// <summary>
/// A limitation a product offers; licences of the product set a value for it within the optional,
/// inclusive bounds.
/// </summary>
public class ProductLimitation
{
    public string Code { get; private set; } = null!;
    public string? Description { get; private set; }
    public int? MinValue { get; private set; }
    public int? MaxValue { get; private set; }

    internal ProductLimitation() { }

    internal ProductLimitation(string code, string? description, int? minValue, int? maxValue)
    {
        Code = code;
        Description = description;
        UpdateConstraints(minValue, maxValue);
    }

    internal void UpdateDescription(string? description) => Description = description;

    internal void UpdateConstraints(int? minValue, int? maxValue)
    {
        if (minValue > maxValue)
        {
            throw new InvalidOperationException($"Limitation minimum value {minValue} is greater than maximum value {maxValue}.");
        }

        MinValue = minValue;
        MaxValue = maxValue;
    }
}
