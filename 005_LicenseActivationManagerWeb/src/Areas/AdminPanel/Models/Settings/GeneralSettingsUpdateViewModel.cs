/*
 * Holds integer settings for wrong password attempts and for the minimum and maximum password
 * length.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Settings
{
    public class GeneralSettingsUpdateViewModel
    {
        public int MaxWrongPasswordCount { get; set; }

        public int MinPasswordLength { get; set; }

        public int MaxPasswordLength { get; set; }
    }
}
