/*
 * Posts the activation key as JSON with the culture as Accept-Language, then maps the answer: a
 * 400 becomes a typed exception carrying the parsed reasons, other failures throw from
 * EnsureSuccessStatusCode, and success yields the token.
 */
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace LicenseActivationManager.Client.LicensingApi;

/// <summary>
/// Calls the public licence activation endpoint of the server at LicensingApiSettings.BaseUrl.
/// </summary>
public class LicensingPublicApiClient(HttpClient httpClient, LicensingApiSettings settings) : ILicensingPublicApiClient
{
    private const string ActivateLicensePath = "Api/Public/v1/License/ActivateLicense";

    public async Task<ClientLicenseTokenDto> ActivateLicenseAsync(string culture, License_ActivateLicenseRequest request, CancellationToken cancellationToken)
    {
        using var message = new HttpRequestMessage(HttpMethod.Post, $"{settings.BaseUrl.TrimEnd('/')}/{ActivateLicensePath}")
        {
            Content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json")
        };
        message.Headers.AcceptLanguage.ParseAdd(culture);

        using var response = await httpClient.SendAsync(message, cancellationToken);
        // The body is read before the status is checked so that the 400 branch can deserialize it.
        string body = await response.Content.ReadAsStringAsync(cancellationToken);

        if (response.StatusCode == HttpStatusCode.BadRequest)
        {
            throw new PublicLicensingApiException<ApiBadRequestResponse>((int)response.StatusCode,
                JsonConvert.DeserializeObject<ApiBadRequestResponse>(body) ?? new ApiBadRequestResponse());
        }

        response.EnsureSuccessStatusCode();

        return JsonConvert.DeserializeObject<ClientLicenseTokenDto>(body)
            ?? throw new JsonSerializationException("Licensing API answered without a token.");
    }
}
