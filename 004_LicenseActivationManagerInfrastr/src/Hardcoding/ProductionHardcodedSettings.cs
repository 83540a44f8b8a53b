using LicenseActivationManager.Application.Common;
using Microsoft.Extensions.Configuration;

namespace LicenseActivationManager.Infrastructure.Hardcoding;

/// <summary>
/// LicensePublicKey is a placeholder, not a key: the public key of the maker of this application is
/// not part of this code, so no application licence token passes verification and the application
/// keeps its demo licence. The licensing API's address comes from the configuration
/// ("LicensingApi:BaseUrl").
/// </summary>
internal class ProductionHardcodedSettings(IConfiguration configuration) : IHardcodedSettings
{
    public string LicensePublicKey => "-----BEGIN RSA PUBLIC KEY-----\nPLACEHOLDER\n-----END RSA PUBLIC KEY-----";

    public string ApplicationOwnerName => "License Activation Manager";

    public string ApplicationOwnerUrl => "/";

    public string LicensingApiBaseUrl => configuration["LicensingApi:BaseUrl"] ?? "http://127.0.0.1:5080";
}
