/*
 * Adds an optional Accept-Language string header to every operation in the generated Swagger
 * document, so a caller can pick the language of response messages from the API page.
 */
using Microsoft.OpenApi;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace LicenseActivationManager.Web.Library.Api;

public class AddOptionalCultureHeaderParameter : IOperationFilter
{
    #region Methods
    public void Apply(OpenApiOperation operation, OperationFilterContext context)
    {
        // An operation without parameters can have a null list, so one is created first to give
        // the Add below somewhere to append.
        if (operation.Parameters == null)
        {
            operation.Parameters = new List<IOpenApiParameter>();
        }

        operation.Parameters.Add(new OpenApiParameter()
        {
            Name = "Accept-Language",
            Description = "Allows to test different culture response messages by specifying the desired language.",
            In = ParameterLocation.Header,
            Schema = new OpenApiSchema
            {
                Type = JsonSchemaType.String
            },
            Required = false
        });
    }
    #endregion
}
