/*
 * Holds the license confirming a delete. The product and customer names are non-nullable strings,
 * while the key is optional.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.License
{
    public class LicenseDeleteViewModel
    {
        public Guid Id { get; set; }

        public string ProductName { get; set; }

        public string CustomerName { get; set; }

        public string? ActivationKey { get; set; }
    }
}
