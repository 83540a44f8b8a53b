namespace LicenseActivationManager.Client.LicensingApi;

public interface ILicensingPublicApiClient
{

    /// <summary>
    /// Activates the licence with the key and returns its client licence token; a refusal throws
    /// PublicLicensingApiException&lt;ApiBadRequestResponse&gt; with the reasons in the culture given.
    /// </summary>
    Task<ClientLicenseTokenDto> ActivateLicenseAsync(string culture, License_ActivateLicenseRequest request, CancellationToken cancellationToken);

}
