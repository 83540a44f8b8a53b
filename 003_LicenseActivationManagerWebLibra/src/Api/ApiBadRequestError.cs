/*
 * Holds one bad-request error: a property name, which may be null, plus a code and a message.
 */
namespace LicenseActivationManager.Web.Library.Api;

public class ApiBadRequestError
{
    public string? PropertyName { get; private set; }
    public string Code { get; private set; }
    public string Message { get; private set; }

    public ApiBadRequestError(string? propertyName, string code, string message)
    {
        // The code and the message must be non-null and non-empty, or the constructor throws.
        ArgumentException.ThrowIfNullOrEmpty(code);
        ArgumentException.ThrowIfNullOrEmpty(message);

        PropertyName = propertyName;
        Code = code;
        Message = message;
    }
}
