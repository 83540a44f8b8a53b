namespace LicenseActivationManager.Client.LicensingApi;

public class License_ActivateLicenseRequest
{
    public string ActivationKey { get; set; } = null!;
}

public class ClientLicenseTokenDto
{
    public string StringValue { get; set; } = null!;
}

/// <summary>
/// The body of the API's 400 answer.
/// </summary>
public class ApiBadRequestResponse
{
    public List<ApiBadRequestError> Errors { get; set; } = [];
}

public class ApiBadRequestError
{
    public string? PropertyName { get; set; }
    public string Code { get; set; } = null!;
    public string Message { get; set; } = null!;
}

/// <summary>
/// Thrown when the API answers with an error status; Result holds the answer's body.
/// </summary>
public class PublicLicensingApiException<TResult>(int statusCode, TResult result)
    : Exception($"Licensing API answered with status code {statusCode}.")
{
    public int StatusCode { get; } = statusCode;
    public TResult Result { get; } = result;
}
