namespace LicenseActivationManager.Domain.Enums;

public enum ELicenseType
{
    Lifetime,
    Timed
}
