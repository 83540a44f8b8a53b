/*
 * Converts between the single text a customer handles and the payload and signature pair; parsing
 * rejects anything that is not exactly two non-blank parts.
 */
using LicenseActivationManager.Client.Exceptions;

namespace LicenseActivationManager.Client.ClientLicenseTokens;

/// <summary>
/// Writes a token as "payload:signature"; base64 holds no colon, so the text splits back in two.
/// </summary>
public class ColonSplittedClientLicenseTokenConverter : IClientLicenseTokenConverter
{
    private const char Separator = ':';

    public LicenseToken ToLicenseToken(ClientLicenseToken clientLicenseToken)
    {
        ArgumentNullException.ThrowIfNull(clientLicenseToken);

        // Only outer whitespace is trimmed, so a pasted token with a trailing newline still
        // parses; a null text yields no parts and fails the check below.
        var parts = clientLicenseToken.StringValue?.Trim().Split(Separator) ?? [];
        // For example "a:b:c" gives three parts and ":sig" gives a blank first part, so both
        // throw.
        if (parts.Length != 2 || parts.Any(string.IsNullOrWhiteSpace))
        {
            throw new InvalidClientLicenseTokenException("Client license token must be a payload and a signature separated by a colon.");
        }

        return new LicenseToken(parts[0], parts[1]);
    }

    public ClientLicenseToken ToClientLicenseToken(LicenseToken licenseToken)
    {
        ArgumentNullException.ThrowIfNull(licenseToken);

        return new ClientLicenseToken($"{licenseToken.Payload}{Separator}{licenseToken.Signature}");
    }
}
