/*
 * Wraps another request culture provider and rewrites the culture names it returns through an
 * alias table. Short codes such as "en" become full names such as "en-US" in both the culture and
 * UI culture lists. Names with no alias pass through unchanged, and a null result from the inner
 * provider is passed on as null.
 */
namespace LicenseActivationManager.Web.Library.Localization
{
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Localization;
    using Microsoft.Extensions.Primitives;

    internal class CultureAliasRequestCultureProvider : IRequestCultureProvider
    {
        private readonly IRequestCultureProvider _innerProvider;
        private readonly Dictionary<string, string> _cultureAliases;

        public CultureAliasRequestCultureProvider
        (
            IRequestCultureProvider innerProvider,
            Dictionary<string, string> cultureAliases
        )
        {
            _innerProvider = innerProvider;
            _cultureAliases = cultureAliases;
        }

        public async Task<ProviderCultureResult?> DetermineProviderCultureResult(HttpContext context)
        {
            ProviderCultureResult? providerCultureResult = await _innerProvider.DetermineProviderCultureResult(context);
            // Null tells the localization middleware that this provider found nothing, so it moves
            // on to the next provider.
            if (providerCultureResult is null)
            {
                return null;
            }

            IList<StringSegment> cultures = NormalizeCultureCodes(providerCultureResult.Cultures);
            IList<StringSegment> uiCultures = NormalizeCultureCodes(providerCultureResult.UICultures);

            return new ProviderCultureResult(cultures, uiCultures);
        }

        private IList<StringSegment> NormalizeCultureCodes(IList<StringSegment> cultureCodes)
        {
            if (cultureCodes is null)
            {
                // A missing list becomes empty so the new ProviderCultureResult always gets a
                // list.
                return [];
            }

            return cultureCodes.Select(cultureCode => new StringSegment(NormalizeCultureCode(cultureCode.ToString()))).ToList();
        }

        private string? NormalizeCultureCode(string cultureCode)
        {
            // Null or empty codes are returned as they are, with no lookup.
            if (String.IsNullOrEmpty(cultureCode))
            {
                return cultureCode;
            }

            // The code is lower-cased before lookup, so the alias keys must be lower case. For
            // example, "EN" becomes "en" and maps to "en-US", while "en-GB" has no key and is
            // returned unchanged.
            if (_cultureAliases.TryGetValue(cultureCode.ToLowerInvariant(), out string? normalizedCode))
            {
                return normalizedCode;
            }

            return cultureCode;
        }
    }
}
