/*
 * Holds the limitation confirming a delete, with the same fields as the create model, including
 * both optional bounds.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Product
{
    public class ProductLimitationDeleteViewModel
    {
        public Guid ProductId { get; set; }

        public string ProductName { get; set; }

        public string? Code { get; set; }

        public string? Description { get; set; }

        public int? MinValue { get; set; }

        public int? MaxValue { get; set; }
    }
}
