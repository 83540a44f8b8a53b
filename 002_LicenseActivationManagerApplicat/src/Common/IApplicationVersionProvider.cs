/*
 * Contract reporting the application's version as a string.
 */
namespace LicenseActivationManager.Application.Common;

public interface IApplicationVersionProvider
{

    string GetVersion();

}
