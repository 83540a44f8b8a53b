/*
 * Holds the JSON request body for Foo Test, carrying only a name.
 */
namespace LicenseActivationManager.Web.Areas.Api.AdminPanel.Models.Temporary
{
    public class FooTestViewModel
    {
        public string Name { get; set; }
    }
}
