/*
 * Owner name and URL returned to the public pages.
 */
namespace LicenseActivationManager.Application.PublicPages.Queries.LoadApplicationOwner;

public record ApplicationOwnerDto(string Name, string Url);
