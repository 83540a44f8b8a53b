namespace LicenseActivationManager.Domain;

/// <summary>
/// A feature a product offers; licences of the product grant it by its code.
/// </summary>
public class ProductFeature
{
    public string Code { get; private set; } = null!;
    public string? Description { get; private set; }

    internal ProductFeature() { }

    internal ProductFeature(string code, string? description)
    {
        Code = code;
        Description = description;
    }

    internal void UpdateDescription(string? description) => Description = description;
}
