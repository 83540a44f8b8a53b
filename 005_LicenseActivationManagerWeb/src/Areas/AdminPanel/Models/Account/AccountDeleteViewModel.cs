/*
 * Holds the account confirming a delete; Username is for display only.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Account
{
    public class AccountDeleteViewModel
    {
        public Guid Id { get; set; }

        public string? Username { get; set; }

    }
}
