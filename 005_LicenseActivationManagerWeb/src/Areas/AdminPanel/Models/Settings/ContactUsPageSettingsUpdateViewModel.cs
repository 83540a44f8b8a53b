/*
 * Holds a visibility flag and the HTML for the contact page; Html starts as an empty string.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Settings
{
    public class ContactUsPageSettingsUpdateViewModel
    {
        public bool Show { get; set; }

        public string Html { get; set; } = string.Empty;
    }
}
