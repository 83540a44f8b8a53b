namespace LicenseActivationManager.Domain;

/// <summary>
/// A customer licences are issued to. Only the name is required; the contact and address details
/// are stored as given.
/// </summary>
public class Customer
{
    public Guid Id { get; private set; }
    public string Name { get; private set; } = null!;
    public string? Email { get; private set; }
    public string? Phone { get; private set; }
    public string? AddressLinePrimary { get; private set; }
    public string? AddressLineSecondary { get; private set; }
    public string? StreetNumber { get; private set; }
    public string? PostalCode { get; private set; }
    public string? City { get; private set; }
    public string? StateOrRegion { get; private set; }
    public string? Country { get; private set; }
    public string? Note { get; private set; }
    public bool Active { get; private set; }

    internal Customer() { }

    public Customer(Guid id, string name)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(name);

        Id = id;
        Name = name;
        Active = true;
    }

    public void UpdateName(string name)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(name);

        Name = name;
    }

    public void UpdateEmail(string? email) => Email = email;

    public void UpdatePhone(string? phone) => Phone = phone;

    public void UpdateAddress(string? addressLinePrimary, string? addressLineSecondary, string? streetNumber,
        string? postalCode, string? city, string? country, string? stateOrRegion)
    {
        AddressLinePrimary = addressLinePrimary;
        AddressLineSecondary = addressLineSecondary;
        StreetNumber = streetNumber;
        PostalCode = postalCode;
        City = city;
        Country = country;
        StateOrRegion = stateOrRegion;
    }

    public void UpdateNote(string? note) => Note = note;

    public void Activate() => Active = true;
    public void Deactivate() => Active = false;
}
