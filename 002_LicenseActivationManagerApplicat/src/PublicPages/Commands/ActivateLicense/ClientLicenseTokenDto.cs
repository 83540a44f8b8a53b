namespace LicenseActivationManager.Application.PublicPages.Commands.ActivateLicense;

/// <summary>
/// The client licence token text the customer copies or downloads.
/// </summary>
public record ClientLicenseTokenDto(string StringValue);
