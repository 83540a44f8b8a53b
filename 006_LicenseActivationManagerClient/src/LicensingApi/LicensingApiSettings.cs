namespace LicenseActivationManager.Client.LicensingApi;

/// <summary>
/// Where the licensing server's public API is, e.g. "http://127.0.0.1:5080".
/// </summary>
public record LicensingApiSettings(string BaseUrl);
