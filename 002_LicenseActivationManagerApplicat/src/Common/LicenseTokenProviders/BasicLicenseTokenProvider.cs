/*
 * Turns a license entity into a signed token: the license is mapped to its client form, serialized
 * to JSON and Base64-encoded as the payload, then signed by the injected signature provider with
 * the given private key. The token carries the payload and the Base64 signature side by side.
 */
using LicenseActivationManager.Application.Common.SignatureProviders;
using LicenseActivationManager.Client;
using LicenseActivationManager.Domain;
using Newtonsoft.Json;
using System.Text;

namespace LicenseActivationManager.Application.Common.LicenseTokenProviders;

internal class BasicLicenseTokenProvider : ILicenseTokenProvider
{
    private readonly ISignatureProvider _signatureProvider;

    public BasicLicenseTokenProvider(ISignatureProvider signatureProvider)
    {
        _signatureProvider = signatureProvider;
    }

    public LicenseToken Create(License license, string privateKey)
    {
        ArgumentNullException.ThrowIfNull(license, nameof(license));
        ArgumentException.ThrowIfNullOrWhiteSpace(privateKey, nameof(privateKey));

        string jsonLicense = JsonConvert.SerializeObject(license.ToClientLicense());
        string base64License = Convert.ToBase64String(Encoding.UTF8.GetBytes(jsonLicense));
        // The signed bytes are the UTF-8 JSON, recovered by decoding the payload, so checking the
        // signature means decoding the payload back to these bytes.
        byte[] signature = _signatureProvider.CreateSignature(Convert.FromBase64String(base64License), privateKey);

        return new LicenseToken(base64License, Convert.ToBase64String(signature));
    }
}
