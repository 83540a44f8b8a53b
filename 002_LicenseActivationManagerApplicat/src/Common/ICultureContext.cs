/*
 * Supplies the current culture, or a default when none applies.
 */
namespace LicenseActivationManager.Application.Common;

public interface ICultureContext
{

    string GetCurrentCultureOrDefault();

}
