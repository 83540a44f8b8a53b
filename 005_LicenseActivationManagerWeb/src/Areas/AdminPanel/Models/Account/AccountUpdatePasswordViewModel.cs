/*
 * Holds the account id and the new password twice; the GET action fills only Id.
 */
namespace LicenseActivationManager.Web.Areas.AdminPanel.Models.Account
{
    public class AccountUpdatePasswordViewModel
    {
        public Guid Id { get; set; }

        public string? Password { get; set; }

        public string? RepeatPassword { get; set; }
    }
}
