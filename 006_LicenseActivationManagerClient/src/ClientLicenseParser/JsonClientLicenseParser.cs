/*
 * Turns a token's base64 payload into a ClientLicense: bytes, then UTF-8 text, then JSON.
 */
using System.Text;
using Newtonsoft.Json;

namespace LicenseActivationManager.Client.ClientLicenseParser;

public class JsonClientLicenseParser : IClientLicenseParser
{
    public ClientLicense Parse(LicenseToken licenseToken)
    {
        ArgumentNullException.ThrowIfNull(licenseToken);

        // Bad base64 throws FormatException here, before any JSON is read.
        string json = Encoding.UTF8.GetString(Convert.FromBase64String(licenseToken.Payload));

        return JsonConvert.DeserializeObject<ClientLicense>(json)
            ?? throw new JsonSerializationException("License token payload holds no license.");
    }
}
