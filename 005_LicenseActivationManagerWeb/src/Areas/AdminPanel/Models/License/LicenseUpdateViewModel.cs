/*
 * Holds the license edit data. Product and customer are DTOs, limitations map string keys to
 * integer values, and both collections start empty.
 */
using LicenseActivationManager.Application.AdminPanel.Licenses;
using System.ComponentModel.DataAnnotations;

namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.License
{
    public class LicenseUpdateViewModel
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
