/*
 * Wraps one client token as a single string value.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.License
{
    public class LicenseClientTokenViewModel
    {
        public string? StringValue { get; set; }
    }
}
