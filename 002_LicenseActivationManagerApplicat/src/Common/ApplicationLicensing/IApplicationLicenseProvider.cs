namespace LicenseActivationManager.Application.Common.ApplicationLicensing;

/// <summary>
/// Source of the service's current license, read on every request that requires one.
/// </summary>
public interface IApplicationLicenseProvider
{
    public ApplicationLicense GetLicense();
}
