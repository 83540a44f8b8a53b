using System.Security.Cryptography;

namespace LicenseActivationManager.Client.LicenseTokenValidators;

/// <summary>
/// Checks an RSA SHA-256 PKCS#1 v1.5 signature against a PEM public key; a token or key that cannot
/// be read counts as invalid.
/// </summary>
public class RsaSha256LicenseTokenValidator : ILicenseTokenValidator
{
    public bool IsValid(LicenseToken licenseToken, string publicKey)
    {
        try
        {
            using var rsa = RSA.Create();
            rsa.ImportFromPem(publicKey);

            return rsa.VerifyData(
                Convert.FromBase64String(licenseToken.Payload),
                Convert.FromBase64String(licenseToken.Signature),
                HashAlgorithmName.SHA256,
                RSASignaturePadding.Pkcs1);
        }
        catch
        {
            return false;
        }
    }
}
