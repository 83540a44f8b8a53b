/*
 * Holds the input for a new license, chosen by product and customer id. Unlike the other license
 * models, the expiry here is a DateTime, not a DateTimeOffset.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.License
{
    public class LicenseCreateViewModel
    {
        public Guid ProductId { get; set; }

        public Guid CustomerId { get; set; }

        public string? ActivationKey { get; set; }

        public DateTime? ExpirationDateTime { get; set; }

        public List<string> Features { get; set; } = new List<string>();

        public Dictionary<string, int> Limitations { get; set; } = new Dictionary<string, int>();

        public string? Note { get; set; }
    }
}
