/*
 * Looks up text by translation key, optionally substituting one named placeholder or several.
 */
namespace LicenseActivationManager.Application.Common;

public interface IApplicationLocalizer
{

    string Localize(string translationKey);

    string LocalizeWithPlaceholders(string translationKey, Dictionary<string, object> placeholders);

    string LocalizeWithPlaceholder(string translationKey, string placeholderKey, object placeholderValue);

}
