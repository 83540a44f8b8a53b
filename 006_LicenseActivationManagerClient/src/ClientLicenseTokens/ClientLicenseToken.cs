namespace LicenseActivationManager.Client.ClientLicenseTokens;

/// <summary>
/// The token as one text, the form a customer copies, downloads and pastes.
/// </summary>
public record ClientLicenseToken(string StringValue);
