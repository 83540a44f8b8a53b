/*
 * Validation failure whose message names the property and translation key. Its metadata always
 * holds the property name, the key and the placeholder dictionary.
 */
using FluentResults;

namespace LicenseActivationManager.Application.Common.Errors;

public class ValidationPropertyError : Error
{
    public ValidationPropertyError(string propertyName, string errorTranslationKey, Dictionary<string, object> errorPlaceholderProperties) : base($"Property '{propertyName}' validation error translation key '{errorTranslationKey}' !")
    {
        Metadata.Add("PropertyName", propertyName);
        Metadata.Add("ErrorTranslationKey", errorTranslationKey);
        Metadata.Add("ErrorPlaceholderProperties", errorPlaceholderProperties);
    }
}
