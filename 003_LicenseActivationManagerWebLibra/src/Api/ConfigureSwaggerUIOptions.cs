using Microsoft.Extensions.Options;
using Swashbuckle.AspNetCore.SwaggerUI;

namespace LicenseActivationManager.Web.Library.Api
{
    public class ConfigureSwaggerUIOptions : IConfigureOptions<SwaggerUIOptions>
    {
        // Important: This is where we can configure Swashbuckle with explicit C# instead of the .AddSwaggerUI() common way of entering the options callback.
        public void Configure(SwaggerUIOptions options)
        {
            // Adds one UI dropdown entry per ApiDocuments entry.
            options.AddSwaggerUIEndpoints();
        }
    }
}
