namespace LicenseActivationManager.Client.LicenseTokenValidators;

public interface ILicenseTokenValidator
{

    /// <summary>
    /// True only when the signature is the product's signature of the payload.
    /// </summary>
    bool IsValid(LicenseToken licenseToken, string publicKey);

}
