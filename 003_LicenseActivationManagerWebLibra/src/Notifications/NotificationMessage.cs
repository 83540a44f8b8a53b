/*
 * Describes one toast notification with a type, an optional title and a required body. The factory
 * methods create all instances, and the properties are internal so only this library, through
 * ToJavaScript, reads them.
 */
namespace LicenseActivationManager.Web.Library.Notifications
{
    public class NotificationMessage
    {
        internal ENotificationType Type { get; private set; }
        internal string? Title { get; private set; }
        internal string Body { get; private set; }

        private NotificationMessage(ENotificationType type, string? title, string body)
        {
            // Every factory ends here, so an empty or null body throws ArgumentException no matter
            // which type was asked for.
            if (String.IsNullOrEmpty(body))
            {
                throw new ArgumentException(nameof(body));
            }

            this.Type = type;
            this.Title = title;
            this.Body = body;
        }

        public static NotificationMessage Success(string title, string body)
        {
            return new NotificationMessage(ENotificationType.Success, title, body);
        }

        /// <summary>
        /// The body-only overloads pass a null title, which ToJavaScript renders as an empty toast
        /// title.
        /// </summary>
        public static NotificationMessage Success(string body)
        {
            return new NotificationMessage(ENotificationType.Success, null, body);
        }

        public static NotificationMessage Warning(string title, string body)
        {
            return new NotificationMessage(ENotificationType.Warning, title, body);
        }

        public static NotificationMessage Warning(string body)
        {
            return new NotificationMessage(ENotificationType.Warning, null, body);
        }

        public static NotificationMessage Error(string title, string body)
        {
            return new NotificationMessage(ENotificationType.Error, title, body);
        }

        public static NotificationMessage Error(string body)
        {
            return new NotificationMessage(ENotificationType.Error, null, body);
        }
    }
}
