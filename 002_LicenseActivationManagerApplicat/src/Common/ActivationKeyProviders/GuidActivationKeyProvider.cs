/*
 * Makes a random GUID in hyphenated text form, converted to upper case.
 */
namespace LicenseActivationManager.Application.Common.ActivationKeyProviders;

internal class GuidActivationKeyProvider : IActivationKeyProvider
{
    public string Generate()
    {
        return Guid.NewGuid().ToString().ToUpper();
    }
}
