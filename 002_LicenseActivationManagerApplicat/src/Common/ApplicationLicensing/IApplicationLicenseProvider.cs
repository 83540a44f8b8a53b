/*
 * Supplies the current ApplicationLicense, which the license check reads the expiration from.
 */
namespace LicenseActivationManager.Application.Common.ApplicationLicensing;

public partial interface IApplicationLicenseProvider
{
    public ApplicationLicense GetLicense();
}
