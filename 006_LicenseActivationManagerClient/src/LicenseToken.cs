namespace LicenseActivationManager.Client;

/// <summary>
/// A signed licence: the base64 of the licence's UTF-8 JSON and the base64 of its signature.
/// </summary>
public record LicenseToken(string Payload, string Signature);
