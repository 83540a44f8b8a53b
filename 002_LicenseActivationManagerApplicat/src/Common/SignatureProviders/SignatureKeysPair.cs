/*
 * Holds a private and public key string; the internal constructor lets only this assembly create
 * pairs.
 */
namespace LicenseActivationManager.Application.Common.SignatureProviders;

public class SignatureKeysPair
{
    public string PrivateKey { get; private set; }
    public string PublicKey { get; private set; }

    internal SignatureKeysPair(string privateKey, string publicKey)
    {
        PrivateKey = privateKey;
        PublicKey = publicKey;
    }
}
