/*
 * Shared key names for error metadata entries: property name, error translation key, placeholder
 * properties and translated text.
 */
namespace LicenseActivationManager.Application.Common.Errors;

public static class MetadataConstants
{
    public const string PropertyName = "PropertyName";
    public const string ErrorTranslationKey = "ErrorTranslationKey";
    public const string ErrorPlaceholderProperties = "ErrorPlaceholderProperties";
    public const string ErrorTranslation = "ErrorTranslation";
}
