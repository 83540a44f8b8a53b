using Swashbuckle.AspNetCore.SwaggerGen;
using System;
using System.Collections.Generic;

namespace LicenseActivationManager.Web.Library.Api
{
    public class CustomSwaggerSchemaNaming
    {
        /// <summary>
        /// Custom shortener for lengthy operation request model does not follow the dotnet common operation name
        /// </summary>
        /// <param name="type">Request type to be swagger displayed</param>
        /// <returns>The displayed name for a specific <see cref="Type" /> in Swagger</returns>
        public static string GenerateSchemaId(Type type)
        {
            // FullName is null for generic parameters and some open generic types, which would
            // make StartsWith throw.
            var displayedName = type.FullName;

            // remove any prefix based on a custom rule.
            foreach (var prefix in RemovePrefixes)
            {
                // Only the first matching prefix is removed; order in RemovePrefixes matters when
                // prefixes overlap.
                if (displayedName.StartsWith(prefix))
                {
                    // The extra 1 drops the dot after the namespace, e.g.
                    // "LicenseActivationManager.Web.Library.Api.Foo" becomes "Foo".
                    displayedName = displayedName.Substring(prefix.Length + 1);
                    break;
                }
            }

            // change value suffix based on a custom rule.
            if (displayedName.EndsWith(AlterIfSuffixEndsWith))
            {
                // For example "SignUpViewModel" becomes "SignUpRequest".
                displayedName = displayedName.Substring(0, displayedName.Length - AlterIfSuffixEndsWith.Length) + AlterSuffixTo;
            }

            // remove invalid characters
            displayedName = displayedName.Replace('.', '_');

            return displayedName;
        }

        private static readonly List<string> RemovePrefixes = new List<string>()
        {
            "LicenseActivationManager.Web.Library.Api", 
            "LicenseActivationManager.Web.Areas.Api.Public.Models", 
            "LicenseActivationManager.Application.PublicPages.Commands", 
        };

        private static readonly string AlterIfSuffixEndsWith = "ViewModel";
        private static readonly string AlterSuffixTo = "Request";
    }
}
