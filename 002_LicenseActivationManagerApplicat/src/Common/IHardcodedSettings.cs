/*
 * Read-only values for the license public key, owner name and URL, and the licensing API base URL.
 */
namespace LicenseActivationManager.Application.Common;

public interface IHardcodedSettings
{
    public string LicensePublicKey { get; }

    public string ApplicationOwnerName { get; }

    public string ApplicationOwnerUrl { get; }

    public string LicensingApiBaseUrl { get; }
}
