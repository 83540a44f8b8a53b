/*
 * Key names for storing notifications and the culture in TempData.
 */
namespace LicenseActivationManager.Web.Library
{
    public static class TempDataConstants
    {
        public const string Notifications = "Notifications";
        public const string Culture = "Culture";
    }
}
