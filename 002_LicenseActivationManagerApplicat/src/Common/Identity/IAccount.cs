/*
 * Minimal account identity, exposing only its Guid Id.
 */
namespace LicenseActivationManager.Application.Common.Identity;

public interface IAccount
{
    
    Guid Id { get; }

}
