/*
 * Shapes the licence that JsonClientLicenseParser reads from a token's JSON payload, with the
 * customer, granted limitation values and feature codes as nested types.
 */
using LicenseActivationManager.Domain.Enums;

namespace LicenseActivationManager.Client;

/// <summary>
/// The licence as its token carries it to the client application.
/// </summary>
public class ClientLicense
{
    /// <summary>
    /// The null! initialisers only quiet nullability warnings; a payload without these properties
    /// leaves them null, since nothing here checks them.
    /// </summary>
    public ClientCustomer Customer { get; set; } = null!;
    public string ActivationKey { get; set; } = null!;
    /// <summary>
    /// Type and ExpirationDateTime are taken as sent; nothing here derives one from the other.
    /// </summary>
    public ELicenseType Type { get; set; }
    public DateTimeOffset? ExpirationDateTime { get; set; }
    public DateTimeOffset ActivatedDateTime { get; set; }
    public string? ActivatedFromIpAddress { get; set; }
    /// <summary>
    /// Arrays missing from the payload leave these lists empty rather than null.
    /// </summary>
    public List<ClientLicenseLimitation> Limitations { get; set; } = [];
    public List<ClientLicenseFeature> Features { get; set; } = [];
}

public class ClientCustomer
{
    public string Name { get; set; } = null!;
    public string? Email { get; set; }
    public string? Phone { get; set; }
    public string? AddressLinePrimary { get; set; }
    public string? AddressLineSecondary { get; set; }
    public string? StreetNumber { get; set; }
    public string? PostalCode { get; set; }
    public string? City { get; set; }
    public string? StateOrRegion { get; set; }
    public string? Country { get; set; }
}

public class ClientLicenseLimitation
{
    public string Code { get; set; } = null!;
    public int Value { get; set; }
}

public class ClientLicenseFeature
{
    public string Code { get; set; } = null!;
}
