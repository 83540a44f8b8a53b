/*
 * Configures the Swashbuckle generator through the options pattern. It registers the documents
 * listed in ApiConstants, loads the XML comment file found beside the app for each loaded
 * assembly, and assigns each API description to the document named "v{major}-{group}". Schema ids
 * come from CustomSwaggerSchemaNaming, and each operation is passed through
 * AddOptionalCultureHeaderParameter.
 */
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.OpenApi;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace LicenseActivationManager.Web.Library.Api
{
    public class ConfigureSwaggerOptions : IConfigureOptions<SwaggerGenOptions>
    {
        // Important: This is where we can configure Swashbuckle with explicit C# instead of the .AddSwaggerGen(() => {}) common way of entering the options callback.
        public void Configure(SwaggerGenOptions options)
        {
            options.AddSwaggerEndpoints();

            // https://github.com/domaindrivendev/Swashbuckle.AspNetCore#generate-descriptions-from-xml-comments
            foreach (var xmlFile in AppDomain.CurrentDomain.GetAssemblies()
                .Select(x => x.GetName().Name + ".xml")
                .Select(x => Path.Combine(AppContext.BaseDirectory, x))
                .Where(File.Exists))
            {
                options.IncludeXmlComments(xmlFile, includeControllerXmlComments: false);
            }

            // https://github.com/domaindrivendev/Swashbuckle.AspNetCore#supply-multiple-swagger-documents
            options.DocInclusionPredicate((documentName, apiDescription) =>
            {
                // Endpoints without a group name appear in no document. For example, group
                // "Public" at API version 2.1 yields "v2-public" and lands in that document.
                return apiDescription.GroupName is null
                    ? false 
                    : $"v{apiDescription.GetApiVersion().MajorVersion}-{apiDescription.GroupName.ToLower()}" == documentName;
            });
            options.SupportNonNullableReferenceTypes();
            options.CustomSchemaIds(CustomSwaggerSchemaNaming.GenerateSchemaId);
            options.OperationFilter<AddOptionalCultureHeaderParameter>();

        }
    }
}
