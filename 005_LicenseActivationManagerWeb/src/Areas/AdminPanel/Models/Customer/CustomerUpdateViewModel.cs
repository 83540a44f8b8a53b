/*
 * Holds the customer create fields plus Id and Active. Active is a non-nullable bool, so it stays
 * false unless it is set.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Customer
{
    public class CustomerUpdateViewModel
    {
        public Guid Id { get; set; }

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

        public bool Active { get; set; }
    }
}
