/*
 * Builds a client LicenseToken from a License entity using a private key string supplied by the
 * caller.
 */
using LicenseActivationManager.Client;
using LicenseActivationManager.Domain;

namespace LicenseActivationManager.Application.Common.LicenseTokenProviders;

internal interface ILicenseTokenProvider
{

    LicenseToken Create(License license, string privateKey);

}
