/*
 * Holds the limitation edit data. Either bound may be null, which leaves that side of the range
 * open.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Product
{
    public class ProductLimitationUpdateViewModel
    {
        public Guid ProductId { get; set; }

        public string ProductName { get; set; }

        public string? Code { get; set; }

        public string? Description { get; set; }

        public int? MinValue { get; set; }

        public int? MaxValue { get; set; }
    }
}
