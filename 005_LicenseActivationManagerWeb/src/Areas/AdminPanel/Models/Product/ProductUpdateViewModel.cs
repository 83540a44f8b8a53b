/*
 * Holds the product edit data, including its key pair as strings and an Active flag. Unlike Name
 * and Description, the keys are non-nullable.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Product
{
    public class ProductUpdateViewModel
    {
        public Guid Id { get; set; }

        public string? Name { get; set; }

        public string? Description { get; set; }

        public string PrivateKey { get; set; }

        public string PublicKey { get; set; }

        public bool Active { get; set; }
    }
}
