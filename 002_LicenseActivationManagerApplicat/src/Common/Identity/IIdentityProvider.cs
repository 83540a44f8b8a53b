/*
 * Provides the current account through a non-null getter and a nullable Try variant.
 */
namespace LicenseActivationManager.Application.Common.Identity;

public interface IIdentityProvider
{
    
    IAccount GetAccountOrThrow();

    IAccount? TryGetAccount();

}
