/*
 * Holds the input for adding a feature to a product, identified by Code; ProductName is for
 * display.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Product
{
    public class ProductFeatureCreateViewModel
    {
        public Guid ProductId { get; set; }

        public string ProductName { get; set; }

        public string? Code { get; set; }

        public string? Description { get; set; }
    }
}
