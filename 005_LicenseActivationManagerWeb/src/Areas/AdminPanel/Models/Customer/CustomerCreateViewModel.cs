/*
 * Holds the input for a new customer: a name, contact details, a postal address split into
 * separate parts, and a free note. At this level every field is an optional string.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Customer
{
    public class CustomerCreateViewModel
    {
        public string? Name { get; set; }

        public string? Email { get; set; }

        public string? Phone { get; set; }

        public string? AddressLinePrimary { get; set; }

        public string? AddressLineSecondary { get; set; }

        public string? StreetNumber { get; set; }

        public string? PostalCode { get; set; }

        public string? City { get; set; }

        public string? StateOrRegion { get; set; }

        public string? Country { get; set; }

        public string? Note { get; set; }
    }
}
