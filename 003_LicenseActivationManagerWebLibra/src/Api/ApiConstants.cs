/*
 * Lists the OpenAPI documents as group and version pairs, then registers one Swagger generator
 * document and one matching Swagger UI endpoint for each pair. Both extension methods build the
 * same key, "v{Version}-{lowercased group}". For example, AdminPanel version 2 gives
 * "v2-adminpanel", so the UI URL /swagger/v2-adminpanel/swagger.json points at the generated
 * document of that name. Adding an entry to ApiDocuments publishes another document in both
 * places.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.OpenApi;
using Swashbuckle.AspNetCore.SwaggerGen;
using Swashbuckle.AspNetCore.SwaggerUI;

namespace LicenseActivationManager.Web.Library.Api
{
    public static class ApiConstants
    {
        public const string PublicApi = "Public";
        public const string AdminPanelApi = "AdminPanel";

        public const string PublicApiVersionV1 = "1.0";
        public const string PublicApiVersionV2 = "2.0";

        public const string AdminPanelApiVersionV1 = "1.0";
        public const string AdminPanelApiVersionV2 = "2.0";

        /// <summary>
        /// Both extension methods read this list, and none of these four entries sets Depricated,
        /// so no title here gets the "(depricated)" suffix.
        /// </summary>
        public static readonly IEnumerable<ApiDocument> ApiDocuments =
        [
            new ApiDocument(PublicApi, 1),
            new ApiDocument(PublicApi, 2),
            new ApiDocument(AdminPanelApi, 1),
            new ApiDocument(AdminPanelApi, 2)
        ];
    }

    public class ApiDocument
    {
        public string GroupName { get; private set; }

        public int Version { get; private set; }

        public bool Depricated { get; private set; }

        /// <summary>
        /// Rejects a null or empty group name and any version below 1; depricated defaults to
        /// false.
        /// </summary>
        public ApiDocument(string groupName, int version, bool depricated = false)
        {
            ArgumentException.ThrowIfNullOrEmpty(groupName);
            ArgumentOutOfRangeException.ThrowIfLessThan(version, 1);

            GroupName = groupName;
            Version = version;
            Depricated = depricated;
        }
    }

    static class ApiEndpointExtensions
    {
        internal static void AddSwaggerEndpoints(this SwaggerGenOptions options)
        {
            foreach (var doc in ApiConstants.ApiDocuments)
            {
                // This name must equal the key the inclusion predicate in ConfigureSwaggerOptions
                // builds from each endpoint's major version and group, or no operations land in
                // the document.
                options.SwaggerDoc(
                    name: $"v{doc.Version}-{doc.GroupName.ToLower()}",
                    info: new OpenApiInfo
                    {
                        Version = $"{doc.Version}.0",
                        Title = $"{doc.GroupName} API V{doc.Version} {(doc.Depricated ? "(depricated)" : string.Empty)}"
                    });
            }
        }

        internal static void AddSwaggerUIEndpoints(this SwaggerUIOptions options)
        {
            foreach (var doc in ApiConstants.ApiDocuments)
            {
                options.SwaggerEndpoint(
                    url: $"/swagger/v{doc.Version}-{doc.GroupName.ToLower()}/swagger.json",
                    name: $"{doc.GroupName} API V{doc.Version} {(doc.Depricated ? "(depricated)" : string.Empty)}");
            }
        }
    }
}
