/*
 * Declares SetLicense, which accepts a ClientLicense from the client library.
 */
using LicenseActivationManager.Client;

namespace LicenseActivationManager.Application.Common.ApplicationLicensing;

public partial interface IApplicationLicenseProvider
{

    void SetLicense(ClientLicense clientLicense);

}
