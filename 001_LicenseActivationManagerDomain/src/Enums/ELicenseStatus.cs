namespace LicenseActivationManager.Domain.Enums;

public enum ELicenseStatus
{
    Created,
    Activated,
    Revoked
}
