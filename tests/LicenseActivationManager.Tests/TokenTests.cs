/*
 * Checks that a license signed with its product's private key survives conversion to client text
 * and back. It then verifies against that product's public key and parses back to the same
 * customer, key, address, feature and limitation. Changing one character, using another key pair's
 * public key, or passing a non-key string each makes validation fail.
 */
using LicenseActivationManager.Application.Common.LicenseTokenProviders;
using LicenseActivationManager.Application.Common.SignatureProviders;
using LicenseActivationManager.Client.ClientLicenseParser;
using LicenseActivationManager.Client.ClientLicenseTokens;
using LicenseActivationManager.Client.LicenseTokenValidators;
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Tests;

public class TokenTests
{
    [Fact]
    public void Issued_token_reads_back_only_with_its_products_public_key_and_unchanged()
    {
        var signatureProvider = new SHA256CryptoSignatureProvider();
        var keys = signatureProvider.GenerateKeysPair();
        var product = new Product(Guid.NewGuid(), "Suite", keys.PrivateKey, keys.PublicKey);
        product.AddFeature("CRM", null);
        product.AddLimitation("USERS", null, 1, 10);
        var customer = new Customer(Guid.NewGuid(), "John");
        customer.UpdateEmail("john@example.com");
        var license = new License(Guid.NewGuid(), product, customer, "KEY-1");
        license.AddFeature("CRM");
        license.AddLimitation("USERS", 7);
        license.Activate("10.1.2.3", DateTimeOffset.UtcNow);

        var converter = new ColonSplittedClientLicenseTokenConverter();
        // The token goes to client text here so the later checks read it back from that string, as
        // a client would.
        var text = converter.ToClientLicenseToken(new BasicLicenseTokenProvider(signatureProvider).Create(license, keys.PrivateKey)).StringValue;
        var token = converter.ToLicenseToken(new ClientLicenseToken(text));
        var validator = new RsaSha256LicenseTokenValidator();

        Assert.True(validator.IsValid(token, keys.PublicKey));
        var clientLicense = new JsonClientLicenseParser().Parse(token);
        Assert.Equal(("John", "john@example.com", "KEY-1", "10.1.2.3"), (clientLicense.Customer.Name, clientLicense.Customer.Email, clientLicense.ActivationKey, clientLicense.ActivatedFromIpAddress));
        Assert.Equal("CRM", clientLicense.Features.Single().Code);
        Assert.Equal(("USERS", 7), (clientLicense.Limitations.Single().Code, clientLicense.Limitations.Single().Value));

        // The character at index 10 becomes whichever of 'A' or 'B' it is not, so the text always
        // differs in exactly one character.
        var changed = text[..10] + (text[10] == 'A' ? 'B' : 'A') + text[11..];
        Assert.False(validator.IsValid(converter.ToLicenseToken(new ClientLicenseToken(changed)), keys.PublicKey));
        Assert.False(validator.IsValid(token, signatureProvider.GenerateKeysPair().PublicKey));
        // The test expects false here, not an exception, when the string is not a key.
        Assert.False(validator.IsValid(token, "not a key"));
    }
}
