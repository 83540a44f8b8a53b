namespace LicenseActivationManager.Client.Exceptions;

/// <summary>
/// Thrown for a client licence token text that is not a payload and a signature.
/// </summary>
public class InvalidClientLicenseTokenException(string message) : Exception(message);
