/*
 * Creates 2048-bit RSA key pairs as PKCS#1 PEM text and signs data with RSA over SHA-256 using
 * PKCS#1 v1.5 padding; each call builds and disposes its own RSA instance, so no key state is kept
 * between calls.
 */
using System.Security.Cryptography;

namespace LicenseActivationManager.Application.Common.SignatureProviders;

internal class SHA256CryptoSignatureProvider : ISignatureProvider
{
    private const int KeySize = 2048;

    public SignatureKeysPair GenerateKeysPair()
    {
        using var rsa = RSA.Create(KeySize);
        string privateKeyPem = rsa.ExportRSAPrivateKeyPem();
        string publicKeyPem = rsa.ExportRSAPublicKeyPem();

        return new SignatureKeysPair(privateKeyPem, publicKeyPem);
    }

    public byte[] CreateSignature(byte[] data, string privateKey)
    {
        ArgumentNullException.ThrowIfNull(data, nameof(data));
        ArgumentException.ThrowIfNullOrWhiteSpace(privateKey, nameof(privateKey));

        using var rsa = RSA.Create();
        rsa.ImportFromPem(privateKey.AsSpan());

        return rsa.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
    }
}
