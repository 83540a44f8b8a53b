/*
 * Holds the customer confirming a delete, shown by name together with its number of licenses.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Customer
{
    public class CustomerDeleteViewModel
    {
        public Guid Id { get; set; }

        public string? Name { get; set; }

        public int LicensesCount { get; set; }
    }
}
