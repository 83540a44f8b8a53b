/*
 * Holds the client license token used for manual activation; it starts as an empty string.
 */
using LicenseActivationManager.Application.AdminPanel.Licenses;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Settings
{
    public class LicenseManualActivationViewModel
    {
        public string ClientLicenseToken { get; set; } = string.Empty;
    }
}
