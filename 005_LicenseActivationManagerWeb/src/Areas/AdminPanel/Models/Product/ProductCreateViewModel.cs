/*
 * Holds the name and description for a new product.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Product
{
    public class ProductCreateViewModel
    {
        public string? Name { get; set; }

        public string? Description { get; set; }
    }
}
