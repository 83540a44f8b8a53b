/*
 * Turns a NotificationMessage into one toastr JavaScript call that shows a toast for five seconds.
 */
namespace LicenseActivationManager.Web.Library.Notifications
{
    using System.Web;

    internal static class NotificationJavaScriptExtension
    {
        /// <summary>
        /// The doubled braces come out as literal braces after String.Format, giving, for instance,
        /// toastr.success('Saved', '', {timeOut: 5000});.
        /// </summary>
        private const string JavaScriptTemplate = "toastr.{0}('{1}', '{2}', {{timeOut: 5000}});";

        internal static string ToJavaScript(this NotificationMessage notification)
        {
            // Body and title are JavaScript-string-encoded, so quotes in them cannot end the
            // single-quoted literals. A null title becomes an empty string, and the body is passed
            // first because toastr takes the message before the title.
            return String.Format(JavaScriptTemplate, GetFunctionName(notification.Type), HttpUtility.JavaScriptStringEncode(notification.Body), HttpUtility.JavaScriptStringEncode(notification.Title ?? String.Empty));
        }

        private static string GetFunctionName(ENotificationType type)
        {
            switch (type)
            {
                case ENotificationType.Success: return "success";
                case ENotificationType.Warning: return "warning";
                case ENotificationType.Error: return "error";
                // An enum value without a mapping throws rather than emitting an unknown toastr
                // function.
                default: throw new NotImplementedException($"Not implemented function name for notification type {type} !");
            }
        }
    }
}
