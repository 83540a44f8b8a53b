/*
 * Holds the input for a new product limitation. MinValue and MaxValue are nullable ints, so either
 * bound may be left unset.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Product
{
    public class ProductLimitationCreateViewModel
    {
        public Guid ProductId { get; set; }

        public string ProductName { get; set; }

        public string? Code { get; set; }

        public string? Description { get; set; }

        public int? MinValue { get; set; }

        public int? MaxValue { get; set; }
    }
}
