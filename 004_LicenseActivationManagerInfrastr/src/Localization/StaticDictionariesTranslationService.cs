/*
 * Looks up display text in in-memory tables keyed first by culture name and then by message key. A
 * lookup falls back from the requested culture to en-US, and then to the key itself. For example,
 * asking for "x" in "de-DE" returns the en-US text for "x" if there is one, and otherwise returns
 * "x".
 */
using LicenseActivationManager.Application.Common;

using System.Collections.Generic;
using System;

namespace LicenseActivationManager.Infrastructure.Localization;

internal class StaticDictionariesTranslationService : ITranslationService
{
    private const string DefaultCulture = "en-US";

    /// <summary>
    /// Uses the default string comparer, so culture names must match exactly including case. A name
    /// like "en-us" misses and falls back to the default culture.
    /// </summary>
    private readonly Dictionary<string, Dictionary<string, string>> _translations = [];

    public StaticDictionariesTranslationService()
    {
        // The default culture must stay registered, because both the null-culture path and the
        // fallback path rely on it.
        _translations[DefaultCulture] = Translations_en_US.Translations;
        _translations["hr-HR"] = Translations_hr_HR.Translations;
        _translations["zh-CN"] = Translations_zh_CN.Translations;
        _translations["es-ES"] = Translations_es_ES.Translations;
        _translations["fr-FR"] = Translations_fr_FR.Translations;
        _translations["hi-IN"] = Translations_hi_IN.Translations;
        _translations["pt-BR"] = Translations_pt_BR.Translations;
        _translations["ru-RU"] = Translations_ru_RU.Translations;
        _translations["bn-BD"] = Translations_bn_BD.Translations;
        _translations["ja-JP"] = Translations_ja_JP.Translations;
    }

    public string Translate(string key, string? culture = null)
    {
        ArgumentNullException.ThrowIfNull(key);
        // A null or blank culture goes straight to the default culture's table.
        string cultureToLookup = string.IsNullOrWhiteSpace(culture) ? DefaultCulture : culture;

        if (_translations.TryGetValue(cultureToLookup, out var translationsForCulture) &&
            translationsForCulture.TryGetValue(key, out var translatedValue))
        {
            return translatedValue;
        }

        if (_translations.TryGetValue(DefaultCulture, out var defaultTranslations) &&
            defaultTranslations.TryGetValue(key, out var defaultValue))
        {
            return defaultValue;
        }

        return key;
    }
}
