/*
 * Contract for producing a new activation key as a string.
 */
namespace LicenseActivationManager.Application.Common.ActivationKeyProviders;

public interface IActivationKeyProvider
{

    string Generate();

}
