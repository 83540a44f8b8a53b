/*
 * Describes the license confirming a revoke, with the same fields as the activate and deactivate
 * models. Its collections start empty.
 */
using LicenseActivationManager.Application.AdminPanel.Licenses;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.License
{
    public class LicenseRevokeViewModel
    {
        public Guid Id { get; set; }

        public LicenseProductDto? Product { get; set; }

        public LicenseCustomerDto? Customer { get; set; }

        public string? ActivationKey { get; set; }

        public DateTimeOffset? ExpirationDateTime { get; set; }

        public List<string> Features { get; set; } = new List<string>();

        public Dictionary<string, int> Limitations { get; set; } = new Dictionary<string, int>();

        public string? Note { get; set; }
    }
}
