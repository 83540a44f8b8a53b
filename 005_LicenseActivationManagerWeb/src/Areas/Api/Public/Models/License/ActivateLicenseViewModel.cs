namespace LicenseActivationManager.Web.Areas.Api.Public.Models.License
{
    /// <summary>
    /// Body posted to ActivateLicense; a missing key is answered by the command's validator.
    /// </summary>
    public class ActivateLicenseViewModel
    {
        public string? ActivationKey { get; set; }
    }
}
