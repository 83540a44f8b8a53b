/*
 * Translatable error tied to one property. The property name goes under "PropertyName" metadata,
 * next to the translation key and any placeholder values, which are added only when given.
 */
using FluentResults;

namespace LicenseActivationManager.Application.Common.Errors;

public class ApplicationPropertyError : Error
{
    public ApplicationPropertyError(string propertyName, string translationKey, Dictionary<string, object?>? placeholderProperties = null) : base(translationKey)
    {
        Metadata.Add("PropertyName", propertyName);
        Metadata.Add("ErrorTranslationKey", translationKey);
        if (placeholderProperties != null)
        {
            Metadata.Add("ErrorPlaceholderProperties", placeholderProperties);
        }
    }
    /// <summary>
    /// Shortcut for one placeholder, wrapped in a new dictionary before chaining to the main
    /// constructor.
    /// </summary>
    public ApplicationPropertyError(string propertyName, string translationKey, string placeholderPropertyKey, object? placeholderPropertyValue) : this(propertyName, translationKey, new Dictionary<string, object?>()
    {
        {placeholderPropertyKey, placeholderPropertyValue}
    })
    {
    }
}
