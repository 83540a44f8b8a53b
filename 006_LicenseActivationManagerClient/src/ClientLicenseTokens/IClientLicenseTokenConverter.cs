/*
 * Two inverse conversions between a token's text and its payload and signature.
 */
namespace LicenseActivationManager.Client.ClientLicenseTokens;

public interface IClientLicenseTokenConverter
{

    LicenseToken ToLicenseToken(ClientLicenseToken clientLicenseToken);

    ClientLicenseToken ToClientLicenseToken(LicenseToken licenseToken);

}
