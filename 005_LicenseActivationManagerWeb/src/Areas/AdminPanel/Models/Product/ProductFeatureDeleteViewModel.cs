/*
 * Holds the feature confirming a delete, identified by ProductId and Code within its product.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Product
{
    public class ProductFeatureDeleteViewModel
    {
        public Guid ProductId { get; set; }

        public string ProductName { get; set; }

        public string? Code { get; set; }

        public string? Description { get; set; }
    }
}
