/*
 * Holds the product confirming a delete, shown by name together with its number of licenses.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Product
{
    public class ProductDeleteViewModel
    {
        public Guid Id { get; set; }

        public string? Name { get; set; }

        public int LicensesCount { get; set; }
    }
}
