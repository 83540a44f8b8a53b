namespace LicenseActivationManager.Client.ClientLicenseParser;

public interface IClientLicenseParser
{

    /// <summary>
    /// Reads the licence from the token's payload; it does not check the signature.
    /// </summary>
    ClientLicense Parse(LicenseToken licenseToken);

}
