/*
 * Holds a visibility flag and the HTML content for the about page; Html starts empty, not null.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Settings
{
    public class AboutUsPageSettingsUpdateViewModel
    {
        public bool Show { get; set; }

        public string Html { get; set; } = string.Empty;
    }
}
