/*
 * Wraps a set of bad-request errors as a response body, and requires at least one error.
 */
namespace LicenseActivationManager.Web.Library.Api;

public class ApiBadRequestResponse
{
    public IEnumerable<ApiBadRequestError> Errors { get; private set; }

    public ApiBadRequestResponse(IEnumerable<ApiBadRequestError> requestErrors)
    {
        ArgumentNullException.ThrowIfNull(requestErrors);

        // An empty sequence is rejected, so every response built here carries at least one error.
        if (!requestErrors.Any())
        {
            throw new ArgumentException($"At least one error is required.", nameof(requestErrors));
        }

        Errors = requestErrors;
    }

    /// <summary>
    /// Shortcut for the common case of a single error, wrapped in a one-item list.
    /// </summary>
    internal static ApiBadRequestResponse WithError(string? propertyName, string code, string message)
    {
        return new ApiBadRequestResponse(new List<ApiBadRequestError>() { new ApiBadRequestError(propertyName, code, message) });
    }
}
