/*
 * Three notification kinds, numbered from 1, so 0 matches none.
 */
namespace LicenseActivationManager.Web.Library.Notifications
{
    enum ENotificationType
    {
        Success = 1,
        Warning = 2,
        Error = 3
    }
}
