/*
 * Holds the current application license in memory. It starts as ApplicationLicense.Demo() until
 * SetLicense wraps a ClientLicense and replaces it.
 */
using LicenseActivationManager.Client;

namespace LicenseActivationManager.Application.Common.ApplicationLicensing;

internal class ApplicationLicenseProvider : IApplicationLicenseProvider
{
    private ApplicationLicense _license = ApplicationLicense.Demo();
    
    public ApplicationLicense GetLicense()
    {
        return _license;
    }

    public void SetLicense(ClientLicense clientLicense)
    {
        _license = new ApplicationLicense(clientLicense);
    }
}
