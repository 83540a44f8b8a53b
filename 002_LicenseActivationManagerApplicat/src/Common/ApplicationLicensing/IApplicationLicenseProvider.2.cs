using LicenseActivationManager.Client;

namespace LicenseActivationManager.Application.Common.ApplicationLicensing;

/// <summary>
/// Holds this application's own licence; SetLicense replaces it from a client licence.
/// </summary>
internal interface IApplicationLicenseProvider
{

    ApplicationLicense GetLicense();

    void SetLicense(ClientLicense clientLicense);

}
