/*
 * Registers request localization for the application. It sets "en-US" as the default, uses one
 * list of ten cultures for both formatting and UI text, and resolves each request's culture first
 * from a "LAMCulture" cookie and then from the Accept-Language header. Each of the two providers
 * is wrapped in CultureAliasRequestCultureProvider with the same alias table, so a short language
 * code from either source maps to a supported full culture name.
 */
namespace LicenseActivationManager.Web.Library.Localization
{
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Localization;
    using Microsoft.Extensions.DependencyInjection;
    using System.Globalization;

    public static class LocalizationServiceCollectionExtensions
    {
        public static IServiceCollection AddApplicationLocalization(this IServiceCollection services)
        {
            // The options are only configured here; the middleware that applies them must be added
            // to the pipeline separately.
            services.Configure<RequestLocalizationOptions>(options =>
            {
                options.DefaultRequestCulture = new RequestCulture("en-US");

                var supportedCultures = GetSupportedCultures();
                var cultureAliases = GetCultureAliases();

                // Cultures and UI cultures share one list, so a request cannot get number
                // formatting in one language and texts in another.
                options.SupportedCultures = supportedCultures;
                options.SupportedUICultures = supportedCultures;

                var cookieProvider = new CookieRequestCultureProvider { CookieName = "LAMCulture" };
                var acceptLanguageProvider = new AcceptLanguageHeaderRequestCultureProvider();

                // Assigning the list replaces the framework's default providers, so a query-string
                // culture is no longer read. The cookie comes first, so a saved choice wins over
                // the browser header.
                options.RequestCultureProviders =
                [
                    new CultureAliasRequestCultureProvider(cookieProvider, cultureAliases),
                    new CultureAliasRequestCultureProvider(acceptLanguageProvider, cultureAliases),
                ];
            });

            return services;
        }

        /// <summary>
        /// Each value in GetCultureAliases names one of these ten cultures, so every mapped short
        /// code lands on a supported culture.
        /// </summary>
        private static CultureInfo[] GetSupportedCultures()
        {
            return
            [
                new CultureInfo("en-US"),
                new CultureInfo("hr-HR"),
                new CultureInfo("zh-CN"),
                new CultureInfo("es-ES"),
                new CultureInfo("fr-FR"),
                new CultureInfo("hi-IN"),
                new CultureInfo("pt-BR"),
                new CultureInfo("ru-RU"),
                new CultureInfo("bn-BD"),
                new CultureInfo("ja-JP"),
            ];
        }

        /// <summary>
        /// Keys are lower case because CultureAliasRequestCultureProvider lower-cases the incoming
        /// code before the lookup.
        /// </summary>
        private static Dictionary<string, string> GetCultureAliases()
        {
            // Some browsers send short ISO language codes in Accept-Language (for example "en"),
            // but ASP.NET Core localization providers require full culture names (for example "en-US").
            return new Dictionary<string, string>
            {
                { "en", "en-US" },
                { "hr", "hr-HR" },
                { "zh", "zh-CN" },
                { "es", "es-ES" },
                { "fr", "fr-FR" },
                { "hi", "hi-IN" },
                { "pt", "pt-BR" },
                { "ru", "ru-RU" },
                { "bn", "bn-BD" },
                { "ja", "ja-JP" },
            };
        }
    }
}
