/*
 * Holds the activation key entered to activate a license, as a single string.
 */
using LicenseActivationManager.Application.AdminPanel.Licenses;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Settings
{
    public class LicenseActivationViewModel
    {
        public string ActivationKey { get; set; }
    }
}
