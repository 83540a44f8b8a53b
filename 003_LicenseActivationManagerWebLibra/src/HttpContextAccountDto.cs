/*
 * Holds the account identity that the Authorized filter attaches to the HttpContext.
 */
namespace LicenseActivationManager.Web.Library
{
    public record HttpContextAccountDto(Guid Id, string DisplayName, string Username);
}
