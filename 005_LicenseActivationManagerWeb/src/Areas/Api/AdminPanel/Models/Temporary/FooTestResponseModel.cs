/*
 * Holds the echoed name and the API version string that produced the reply.
 */
namespace LicenseActivationManager.Web.Areas.Api.AdminPanel.Models.Temporary
{
    public class FooTestResponseModel
    {
        public string Name { get; set; }

        public string ApiVersion { get; set; }
    }
}
