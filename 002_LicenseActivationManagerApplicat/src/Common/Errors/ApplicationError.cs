/*
 * FluentResults error whose message is its translation key. It stores that key, plus any
 * placeholder values, in metadata so ErrorTranslationBehaviour can localize it.
 */
using FluentResults;

namespace LicenseActivationManager.Application.Common.Errors;

public class ApplicationError : Error
{
    public ApplicationError(string translationKey, Dictionary<string, object?>? placeholderProperties = null) : base(translationKey)
    {
        Metadata.Add("ErrorTranslationKey", translationKey);
        if (placeholderProperties != null)
        {
            Metadata.Add("ErrorPlaceholderProperties", placeholderProperties);
        }
    }
    /// <summary>
    /// Shortcut for a single placeholder. For example, ("key", "Reasons", "x") stores {Reasons:
    /// "x"}.
    /// </summary>
    public ApplicationError(string translationKey, string placeholderKey, object? placeholderValue) : this(translationKey, new Dictionary<string, object?>()
    {
        { placeholderKey, placeholderValue }
    })
    {
    }
}
