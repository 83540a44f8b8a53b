/*
 * ViewData keys for page titles; each constant's value equals its own name.
 */
namespace LicenseActivationManager.Web.Library
{
    public class ViewDataConstants
    {
        public const String PagePreTitle = nameof(PagePreTitle);
        public const String PageTitle = nameof(PageTitle);
    }
}
