/*
 * Builds the application's license view in one of two ways: from a license returned by the
 * licensing client, or as a demo license with no customer, key or expiry. For a client license,
 * the four limits come from the client's limitation list. Any limit whose code is absent falls
 * back to 1.
 */
using LicenseActivationManager.Client;

namespace LicenseActivationManager.Application.Common.ApplicationLicensing;

public class ApplicationLicense
{
    private const int DefaultMaxLicenses = 1;
    private const int DefaultMaxCustomers = 1;
    private const int DefaultMaxProducts = 1;
    private const int DefaultMaxAccounts = 1;

    public bool IsDemo { get; private set; }
    public ApplicationLicenseCustomer? Customer { get; private set; }
    public string? ActivationKey { get; private set; }
    public DateTimeOffset? ExpirationDateTime { get; set; }
    public int MaxLicenses { get; private set; }
    public int MaxCustomers { get; private set; }
    public int MaxProducts { get; private set; }
    public int MaxAccounts { get; private set; }
    
    /// <summary>
    /// Demo's object initializer uses this constructor, which is how it can set the private
    /// setters; the public constructor chains to it.
    /// </summary>
    private ApplicationLicense()
    {
    }

    public ApplicationLicense(ClientLicense clientLicense) : this()
    {
        IsDemo = false;
        // ApplicationLicenseCustomer throws when the client customer's name is null, empty or
        // whitespace, so such a license cannot be built.
        Customer = new(clientLicense.Customer.Name);
        ActivationKey = clientLicense.ActivationKey;
        ExpirationDateTime = clientLicense.ExpirationDateTime;
        // The limitation code must match exactly, and the first match wins. For example,
        // limitations [MAX_PRODUCTS=5] give MaxProducts 5 and leave the other three limits at 1.
        MaxLicenses = clientLicense.Limitations.FirstOrDefault(x => x.Code == "MAX_LICENSES")?.Value ?? DefaultMaxLicenses;
        MaxProducts = clientLicense.Limitations.FirstOrDefault(x => x.Code == "MAX_PRODUCTS")?.Value ?? DefaultMaxProducts;
        MaxCustomers = clientLicense.Limitations.FirstOrDefault(x => x.Code == "MAX_CUSTOMERS")?.Value ?? DefaultMaxCustomers;
        MaxAccounts = clientLicense.Limitations.FirstOrDefault(x => x.Code == "MAX_ACCOUNTS")?.Value ?? DefaultMaxAccounts;
    }

    /// <summary>
    /// Each omitted argument falls back to 1. Because the expiration stays null, the license check
    /// in RequiresValidLicenseBehaviour never treats a demo license as expired.
    /// </summary>
    public static ApplicationLicense Demo(int? maxLicenses = null, int? maxCustomers = null, int? maxProducts = null, int? maxAccounts = null) => new ApplicationLicense()
    {
        IsDemo = true,
        Customer = null,
        ActivationKey = null,
        ExpirationDateTime = null,
        MaxLicenses = maxLicenses ?? DefaultMaxLicenses,
        MaxCustomers = maxCustomers ?? DefaultMaxCustomers, 
        MaxProducts = maxProducts ?? DefaultMaxProducts, 
        MaxAccounts = maxAccounts ?? DefaultMaxAccounts
    };
}
