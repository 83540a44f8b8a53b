/*
 * Holds a license customer's name and rejects null, empty or whitespace names by throwing.
 */
namespace LicenseActivationManager.Application.Common.ApplicationLicensing;

public class ApplicationLicenseCustomer
{
    public string Name { get; private set; }

    internal ApplicationLicenseCustomer(string name)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(name);
        Name = name;
    }
}
