/*
 * Translates message keys into the current culture through the translation service and fills
 * `{Name}` placeholders in the translated text. The culture is read from the culture context on
 * every lookup, so each call follows the culture in effect at that moment.
 * `LocalizeWithPlaceholder` wraps its single pair in a dictionary and delegates to
 * `LocalizeWithPlaceholders`. That method converts each value to text only if its bracketed key
 * occurs in the message. Dates are formatted with a pattern that is itself stored as a
 * translation.
 */
using LicenseActivationManager.Application.Common;
using System;
using System.Collections.Generic;

namespace LicenseActivationManager.Infrastructure.Localization;

internal class ApplicationLocalizer : IApplicationLocalizer
{
    private const string PropertyNamePlaceholder = "{PropertyName}";
    private const string DateTimeFormatKey = "web.global.datetime";

    private readonly ICultureContext _cultureContext;
    private readonly ITranslationService _translationService;

    public ApplicationLocalizer(ICultureContext cultureContext, ITranslationService translationService)
    {
        _cultureContext = cultureContext;
        _translationService = translationService;
    }

    public string Localize(string translationKey)
    {
        // Throws for a null, empty or whitespace key, so the translation service is never asked
        // for a blank key.
        ArgumentException.ThrowIfNullOrWhiteSpace(translationKey);
        return _translationService.Translate(translationKey, _cultureContext.GetCurrentCultureOrDefault());
    }
    
    public string LocalizeWithPlaceholders(string translationKey, Dictionary<string, object> placeholders)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(translationKey);
        ArgumentNullException.ThrowIfNull(placeholders);

        string localizedMessage = _translationService.Translate(translationKey, _cultureContext.GetCurrentCultureOrDefault());

        foreach (KeyValuePair<string, object> kvp in placeholders)
        {
            // A key of "Count" is searched as "{Count}". Keys missing from the message are
            // skipped, so their values are never converted or translated.
            string placeholderKeyWithBrackets = "{" + kvp.Key + "}";
            if (localizedMessage.Contains(placeholderKeyWithBrackets))
            {
                string placeholderValue = ConvertPlaceholderValue(kvp.Value);
                if (placeholderKeyWithBrackets == PropertyNamePlaceholder)
                {
                    // The `{PropertyName}` value is first made into text and then treated as a
                    // translation key itself, so a property name in a message appears in the
                    // reader's language.
                    placeholderValue = _translationService.Translate(placeholderValue, _cultureContext.GetCurrentCultureOrDefault());
                }
                localizedMessage = localizedMessage.Replace(placeholderKeyWithBrackets, placeholderValue);
            }
        }

        return localizedMessage;
    }

    public string LocalizeWithPlaceholder(string translationKey, string placeholderKey, object placeholderValue)
    {
        // Only the placeholder key is checked here; the translation key is checked by the
        // delegated method, and a null value becomes an empty string there.
        ArgumentException.ThrowIfNullOrWhiteSpace(placeholderKey);

        return LocalizeWithPlaceholders(translationKey, new Dictionary<string, object>() { { placeholderKey, placeholderValue } });
    }

    private string ConvertPlaceholderValue(object value)
    {
        switch (value)
        {
            case DateTimeOffset dateTimeOffset:
                {
                    string dateTimeString = dateTimeOffset.ToString(_translationService.Translate(DateTimeFormatKey, _cultureContext.GetCurrentCultureOrDefault()));
                    // The "hh\:mm" format of a TimeSpan carries no sign, so the sign is added
                    // separately below. For example, an offset of -05:30 gives "05:30", and the
                    // result ends in "UTC-05:30"; an offset of zero ends in "UTC+00:00".
                    string timeZone = dateTimeOffset.Offset.ToString(@"hh\:mm");

                    return $"{dateTimeString} UTC{(dateTimeOffset.Offset < TimeSpan.Zero ? "-" : "+")}{timeZone}";
                }

            case DateTime dateTime:
                {
                    // A `DateTime` is formatted with the same culture pattern, but no offset
                    // suffix is added.
                    string dateTimeString = dateTime.ToString(_translationService.Translate(DateTimeFormatKey, _cultureContext.GetCurrentCultureOrDefault()));

                    return dateTimeString;
                }

            default:
                {
                    // note:
                    // no formatting is done to any other values (parameters are either plain strings or dates but they may be extended to afford other formats in the future)
                    string? placeholderValue = value?.ToString();
                    placeholderValue ??= string.Empty;
                    return placeholderValue;
                }
        }
    }
}
